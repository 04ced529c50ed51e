/*
 * Runs a license handshake from a static constructor before the launcher can be used. A signed key
 * file is taken from the user's roaming application data folder or picked through a file dialog,
 * and its RSA signature over an MD5 hash is checked; its public key and name are kept in static
 * fields. A small XML report with the assembly version and the first network adapter's MAC address
 * is then posted to an updater URL, which the registry can override. The report travels inside a
 * Base64 envelope that also holds a random nonce and a fresh RSA public key, and the envelope is
 * signed with that fresh key. The reply carries Triple DES content whose key and IV are encrypted
 * to the fresh key, and the decrypted content must echo the nonce and carry an ID signed by the
 * key file's public key. That ID is parsed as XML, and its callstack table decides whether
 * launching is authorized.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Data;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Microsoft.Win32;

internal sealed class LicenseChecker : Component
{
    /// <summary>
    /// The whole check runs once, before the type is first used, and every later call reads the
    /// static fields it fills. The key path and the debug stream are set up first because every
    /// later step logs, and InitializeConfiguration reads _authkey.
    /// </summary>
    static LicenseChecker() {
        // Path of the locally stored key file. InitializeConfiguration reads it and writes a copy
        // here once the user has picked a key that verifies.
        _authkey = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\bramelor.key";            

        InitializeDebughelper();

        try
        {
            try {
                Debughelper(@"Initializing.");
                // This must succeed before the download loop, because ExecutePackage relies on
                // _whitelist_name and _key, which VerifyConfiguration sets.
                InitializeConfiguration();
            }
            catch (InvalidOperationException ex) {
                Debughelper(@"Configuration is invalid.  Attemptian recovery...");
                Debughelper(ex);
                // Rethrown to the outer catch, which shows the message and then falls through to
                // the process kill.
                throw;
            }
            // The exchange is repeated only when a proxy demands authentication and the user
            // supplies credentials. Every other outcome breaks out of the loop, returns or throws.
            while (true) {
                try {
                    Debughelper(@"Beginning the download process.");
                    Byte[] data = BuildSystemInfoXml();
                    Debughelper(@"Processing the package received.");
                    ExecutePackage(data);
                    break;
                }
                catch (WebException ex) {
                    Debughelper(@"Unable to connect to the network.  Attempting to recover configuration...");
                    Debughelper(ex);
                    // A proxy authentication failure is detected by finding "407" in the exception
                    // message. Once found, later requests go through the default proxy with the
                    // collected credentials. If the user cancels the login form, control falls
                    // through to the error message below.
                    if (ex.Message.IndexOf("407") > -1) {
                        _useproxy = true;
                        Debughelper(@"This might be due to the proxy server.  Attempting to recover configuration...");
                        if (CollectUserCredentials()) continue;
                    }
                    String error = String.Format("Unable to connect to the network.\r\n[{0}].", ex.Message);
                    Debughelper(error);
                    MessageBox.Show(error, Application.ProductName);
                    // Leaves the static constructor here, so the process kill at the end is not
                    // reached on this path.
                    return;
                }
                catch (InvalidOperationException ex) {
                    Debughelper(@"Package is invalid.");
                    Debughelper(ex);
                    throw;
                }
            }
            Debughelper(@"Package completed.  Resolving start.");
            // LaunchApplication reads the ID that ExecutePackage stores in _UID, so it can only
            // succeed after a completed exchange.
            bool result = LaunchApplication();
            if (result)
            {
                Debughelper(@"Application successfully launched.");
                return;
            }
            else
            {
                Debughelper(@"LaunchApplication() returned FALSE.");
                RtfDialog.ShowRtf(@"The application is not authorized to launch.");
            }
        }
        catch (Exception ex)
        {
            Debughelper(@"An unhandled exception occurred.");
            Debughelper(ex);
            MessageBox.Show(ex.Message, Application.ProductName);
        }
        Debughelper(@"After Run process cleanup.");
        // Reached after the not-authorized dialog or after any exception caught above; the current
        // process is then terminated.
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    } // static LicenseChecker

    internal LicenseChecker() {
    }

    /// <summary>
    /// Builds the client report as UTF-8 XML from DataSet.GetXml. An Information table holds one
    /// row with the assembly name and version, and a NetworkInterfaceCards table holds at most one
    /// MAC row. Only the first adapter the system lists is reported, whatever its type; with no
    /// adapters that table stays empty. The MAC is written as hex digits without separators.
    /// </summary>
    internal static Byte[] BuildSystemInfoXml() 
    {
        // Prepare a dataset and package the client (this) information
        // back to the supervisor
        DataSet ds = new DataSet();
        DataTable dt = new DataTable("Information");
        ds.Tables.Add(dt);
        dt.Columns.Add("Key", typeof(String));
        dt.Columns.Add("Value", typeof(String));
        AssemblyName assname = typeof(LicenseChecker).Assembly.GetName();
        dt.Rows.Add(new Object[] { assname.Name, assname.Version.ToString() });
        Debughelper(@"Assembly information: " + assname.Version.ToString());

        DataTable dtnic = new DataTable("NetworkInterfaceCards");
        ds.Tables.Add(dtnic);
        dtnic.Columns.Add("Mac", typeof(String));
        Debughelper(@"Detecting network interfaces...");
        NetworkInterface[] nicall = NetworkInterface.GetAllNetworkInterfaces();
        if (nicall.Length > 0)
        {
            dtnic.Rows.Add(new Object[] { nicall[0].GetPhysicalAddress().ToString() });
        }
        else 
        {
            Debughelper(@"No network interfaces found.");
        }

        ds.AcceptChanges();           
        String xml = ds.GetXml();
        Byte[] data = Encoding.UTF8.GetBytes(xml);
        Debughelper(@"Client details created.");
        return data;
    } // BuildSystemInfoXml

    /// <summary>
    /// Returns the ID text set at the end of ExecutePackage; it is an empty string until then.
    /// </summary>
    internal static String GetLicenseContent() 
    {
        return _UID;
    }

    /// <summary>
    /// Shows the login form prefilled with the default proxy's address and the last user name
    /// entered. Returns true only when the user confirms with OK, in which case the name and
    /// password are kept for ExecutePackage to attach to the proxy.
    /// </summary>
    static Boolean CollectUserCredentials()
    {
        Debughelper(@"Attempting collection of user credentials to continue operation.");
        WebProxy proxy = WebProxy.GetDefaultProxy();
        LoginForm frm = new LoginForm();
        frm.SetMessage(proxy.Address.ToString());
        frm.SetUserName(_proxy_user);
        Debughelper(@"Displaying credential collection boundary form...");
        DialogResult result = frm.ShowDialog();
        if (result != DialogResult.OK) {
            Debughelper(@"The user credential boundary form was dismissed.");
            return false;
        }
        _proxy_user = frm.GetUserName();
        _proxy_password = frm.GetPassword();
        Debughelper(@"Credentials collected.");
        return true;
    }

    /// <summary>
    /// Uses the stored key file when one exists; a stored file that cannot be read or fails
    /// verification surfaces as InvalidOperationException rather than prompting again. Without a
    /// stored file, a dialog is shown in a loop until the user picks a file that verifies and can
    /// be copied to the local store. Cancelling the dialog exits the process with code 0.
    /// </summary>
    static void InitializeConfiguration()
    {
        Debughelper(@"Configuration is being setup for the application.");
        // Use the configuration file stored for the current user when it exists
        if (File.Exists(_authkey)) {
            String configdata;
            try {
                Debughelper(@"Current configuration found.");
                configdata = File.ReadAllText(_authkey);
            }
            catch (Exception e) {
                Debughelper(@"An error occurred while validating the previously authenticated configuration file. ");
                Debughelper(e);
                throw new InvalidOperationException(@"An error occurred while validating the previously authenticated configuration file. " + e.Message, e);
            }
            Debughelper(@"Making sure the configuration key is safe...");
            VerifyConfiguration(configdata);
            return;
        }
        // Ask the user to locate their existing configuration file
        while (true) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.DefaultExt = @"bramelor";
            dlg.Filter = @"Bramelor Authorization (bramelor.key)|bramelor.key";
            dlg.Multiselect = false;
            dlg.Title = "Bramelor--Select your authorization key...";
            Debughelper(@"File dialog is being presented...");
            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK) {
                Debughelper(@"File dialog is canceled.  Exiting application.");
                Environment.Exit(0);
            }
            String data;
            try {
                Debughelper(@"Copying the configuration file contents...");
                data = File.ReadAllText(dlg.FileName);
                Debughelper(@"Verifying the contents to check they are safe...");
                VerifyConfiguration(data);
            }
            catch (InvalidOperationException ex) {
                Debughelper(@"Peer configuration is invalid.  User select file manually.");
                Debughelper(ex);
                MessageBox.Show(ex.Message, Application.ProductName);
                // An invalid file shows its error and reopens the dialog.
                continue;
            }           
            try {
                Debughelper(@"The contents of the configuration file checked out OK.  Trying to copy the file to the local store.");
                // The exact text that was read is stored, so it verifies the same way on the next
                // start.
                File.WriteAllText(_authkey, data);
            }
            catch (Exception ex) {

                Debughelper(@"Copying the file into the local store caused an error.");
                Debughelper(ex);
                MessageBox.Show(String.Format("An unhandled exception error occurred while copying authorization key to the IRK authorization folder.\r\n[{0}].", ex.Message), Application.ProductName);
                continue;
            }
            return;
        }
    
    } // InitializeConfiguration

    /// <summary>
    /// Verification goes Base64, then UTF-8, then a CRLF split, then an MD5 hash of the first four
    /// lines checked as a PKCS#1 signature against the key's own embedded public key. Any failure
    /// becomes InvalidOperationException.
    /// </summary>
    static void VerifyConfiguration(String value)
    {
        // A configuration is a Base64-encoded block of lines:
        // name, public key (Base64), URL, description and the MD5 signature (Base64) of the first four lines
        Debughelper(@"Converting the configuration Base64-encoded string to readable information...");
        Byte[] raw;
        String rawdecoded;
        try {
            raw = Convert.FromBase64String(value);
            rawdecoded = Encoding.UTF8.GetString(raw);
        }
        catch (Exception ex) {
            throw new InvalidOperationException(@"Unable to read configuration file.");
        }

        // Split the file
        String[] v = rawdecoded.Split(new String[] { "\r\n" }, StringSplitOptions.None);

        // Five lines, each ended by CRLF, split into six parts with the last one empty. A key
        // missing its final line break, or holding an extra line, is rejected.
        if (v.Length != 6) throw new InvalidOperationException(@"Configuration key has too few or too many elements.");
        
        // The signed text is rebuilt by ending each of the first four parts with
        // Environment.NewLine, which is CRLF on Windows, reproducing the original first four lines
        // byte for byte.
        StringBuilder sb =new StringBuilder();
        sb.AppendLine(v[0]);
        sb.AppendLine(v[1]);
        sb.AppendLine(v[2]);
        sb.AppendLine(v[3]);
        
        String detailsraw = sb.ToString(); // Package data for verification and comparison
        
        // Fields are assigned as parsing goes on, so a key that fails a later check still leaves
        // these values in the static fields.
        _whitelist_name = v[0];

        try {
            Debughelper(@"Converting the public key (RSA) to binary...");
            _key = Convert.FromBase64String(v[1]);
        }
        catch (Exception ex) {
            throw new InvalidOperationException(@"Unable to convert key into its binary format.", ex);
        }
        _whitelist_url = v[2];
        _whitelist_description = v[3];
        Byte[] signature;
        Byte[] verifydetails;
        try {
            Debughelper(@"Converting signature and raw data to binary.");    
            signature = Convert.FromBase64String(v[4]);
            // The text is hashed as ASCII, so any non-ASCII character in the name, URL or
            // description becomes '?' before hashing.
            verifydetails = Encoding.ASCII.GetBytes(detailsraw);
        }
        catch (Exception ex) {
            throw new InvalidOperationException(@"Unable to convert signature and verify details into their binary format.", ex);
        }

        MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
        Byte[] hash;
        try {

            Debughelper(@"Almost complete.  Hashing is the final step before import.");
            hash = hasher.ComputeHash(verifydetails);
        }
        catch (Exception ex) {
            throw new InvalidOperationException(@"Unable to verify signature.  The data could not be hashed.", ex);
        }

        Debughelper(@"Loading the public key..."); 
    
        // Load the public key (into RSA provider).
        RSACryptoServiceProvider rsaprovider = new RSACryptoServiceProvider();
        RSAPKCS1SignatureDeformatter verifier;
        try {

            Debughelper(@"Importing the public key blob...");
            // The public key must be a CSP blob in the format ImportCspBlob accepts.
            rsaprovider.ImportCspBlob(_key);

            Debughelper(@"Creating verifier using our RSA public key to match the hash...");
            verifier = new RSAPKCS1SignatureDeformatter(rsaprovider);
            Debughelper(@"Setting the verifier's hash algorithm...");
            verifier.SetHashAlgorithm(@"MD5");
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(@"Unable to verify the signature with our public key.", ex);
        }
        bool trusted;
        try {
            Debughelper(@"Matching the configuration file's hash with the package's content...");   
            // A false result is turned into an exception below, so callers only ever see a normal
            // return or an InvalidOperationException.
            trusted = verifier.VerifySignature(hash, signature);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(@"An error occurred while verifying the configuration signature.", ex);
        }
        // If signature verified, it is a go; in any other case, badfile exception.
        if (!trusted) throw new InvalidOperationException(@"Package contents does not match the expected signature.");
        Debughelper(@"Configuration signature verified.");

    } // VerifyConfiguration

    /// <summary>
    /// Starts from the application setting. A value named UpdaterUrl under
    /// HKLM\SOFTWARE\ImportRatesLauncher replaces it. If the subkey is absent, the setting is kept;
    /// a missing value makes ToString throw, which is logged and also keeps the setting.
    /// </summary>
    static String GetUpdaterUrl()
    {
        String url = ImportRatesLauncher.Settings.Default.BramelorOnlineUrl;
        Debughelper(@"Looking up the updater address override...");
        try {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE").OpenSubKey(@"ImportRatesLauncher");
            if (key != null) {
                url = key.GetValue(@"UpdaterUrl").ToString();
            }
        }
        catch {
            Debughelper(@"Unable to read the updater address override.");
        }
        Debughelper(@"Updater address resolved.");
        return url;
    } // GetUpdaterUrl

    /// <summary>
    /// Performs one request and response exchange and stores the server's signed ID in _privatekey
    /// and _UID. Network errors propagate as WebException so the caller can retry; malformed or
    /// untrusted replies become InvalidOperationException.
    /// </summary>
    static void ExecutePackage(Byte[] data)
    {
        Debughelper(@"Starting the update process.  Establishing a connection to the web server...");
        // A fresh 2048-bit key pair is made on each call. Its public half is sent to the server,
        // and its private half signs the request and later decrypts the Triple DES key and IV.
        RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048);
        Debughelper(@"Public key option requested...");
        Byte[] pubkeyblob = rsa.ExportCspBlob(false);
        Debughelper(@"Creating unique binary buffer...");
        // 64 random bytes become an 88-character Base64 nonce. The decrypted reply must start with
        // this same nonce.
        Byte[] buffer = new Byte[64];
        new RNGCryptoServiceProvider().GetBytes(buffer);
        Debughelper(@"Converting random bytes to Unicode...");
        String b64unique = Convert.ToBase64String(buffer);
        StringBuilder sbcontents = new StringBuilder();
        sbcontents.AppendLine(_whitelist_name);
        sbcontents.AppendLine(b64unique);
        // A null report is replaced with a single zero byte so that the line is still present.
        if (data == null) data = new Byte[1];
        sbcontents.AppendLine(Convert.ToBase64String(data));
        sbcontents.AppendLine(Convert.ToBase64String(pubkeyblob));

        String contents = sbcontents.ToString();
        Byte[] contentsbuffer = Encoding.ASCII.GetBytes(contents);
        MD5CryptoServiceProvider contentshasher = new MD5CryptoServiceProvider();
        // The first four lines are hashed and signed with the same fresh key whose public half
        // they contain; the signature is then appended as a fifth line.
        Byte[] contentshash = contentshasher.ComputeHash(contentsbuffer);

        Debughelper(@"Creating contents signature...");
        RSAPKCS1SignatureFormatter contentsignature = new RSAPKCS1SignatureFormatter(rsa);
        contentsignature.SetHashAlgorithm(@"MD5");
        Byte[] cs = contentsignature.CreateSignature(contentshash);
        sbcontents.AppendLine(Convert.ToBase64String(cs));
        Byte[] csb = Encoding.UTF8.GetBytes(sbcontents.ToString());
        // The five-line text is Base64-encoded once more and posted as the raw body.
        contents = Convert.ToBase64String(csb);
        contentsbuffer = Encoding.UTF8.GetBytes(contents);

        Debughelper(@"Sending payload to zendezo...");
        HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(GetUpdaterUrl());
        hwr.Method = @"POST";
        hwr.KeepAlive = false;
        // An explicit proxy is set only after a 407 has been seen; until then the request uses
        // HttpWebRequest's default proxy handling.
        if (_useproxy) {
            WebProxy defproxy = WebProxy.GetDefaultProxy();
            if (!String.IsNullOrEmpty(_proxy_user)) {
                defproxy.Credentials = new NetworkCredential(_proxy_user, _proxy_password);
            }
            hwr.Proxy = defproxy;
        }
        hwr.ContentType = @"application/x-www-form-urlencoded";
        hwr.CookieContainer = new CookieContainer();
        hwr.ContentLength = contentsbuffer.Length;
        Debughelper(@"Preparing raw payload (post).");
        Stream stream = hwr.GetRequestStream();
        stream.Write(contentsbuffer, 0, contentsbuffer.Length);
        stream.Close();
        Debughelper(@"Sending payload to peer.");
        // GetResponse itself throws WebException for error status codes. The check below also
        // turns any other non-OK status into WebException, which the caller's retry loop handles.
        HttpWebResponse hwrc = (HttpWebResponse)hwr.GetResponse();
        if (hwrc.StatusCode != HttpStatusCode.OK)
        {
            String error = String.Format(@"The web request made an unexpected error: {0}, {1}.", hwrc.StatusCode, hwrc.StatusDescription);
            Debughelper(error);
            throw new WebException(error);
        }
        Debughelper(@"Received status OK. Waiting for base64 package (ready).");
        StreamReader sr = new StreamReader(hwrc.GetResponseStream(), Encoding.UTF8);
        Debughelper(@"Trying to receive base64 response...");
        String rawb64resp = sr.ReadToEnd();
        hwrc.Close();
        sr.Close();
        Debughelper(@"Completed reading of inbound package.  Starting inflating process...");
        String[] v;
        try {
            Debughelper(@"Converting base64 to unicode string...");
        
            buffer = Convert.FromBase64String(rawb64resp);
            String inflate = Encoding.UTF8.GetString(buffer);
            v = inflate.Split(new String[] { "\r\n" }, StringSplitOptions.None);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(@"Unable to inflate the package.", ex);
        }
        // After decoding, the parts are the encrypted content, the OAEP-encrypted IV, the
        // OAEP-encrypted Triple DES key, the plaintext length, and a fifth part that is not read.
        if (v.Length != 5) throw new InvalidOperationException(@"Package data has different contents from expected format.");

        Int32 tablekeylength;
        TripleDESCryptoServiceProvider tdes;
        MemoryStream ms;
        try {

            Debughelper(@"Converting remaining b64 elements to binary...");
            buffer = Convert.FromBase64String(v[0]);
            Byte[] idb = Convert.FromBase64String(v[1]);
            Byte[] tablekey = Convert.FromBase64String(v[2]);
            tablekeylength = Int32.Parse(v[3]);

            tdes = new TripleDESCryptoServiceProvider();
            // The true flag selects OAEP padding, so the server must encrypt the IV and key with
            // OAEP to the public key sent above.
            tdes.IV = rsa.Decrypt(idb, true);
            tdes.Key = rsa.Decrypt(tablekey, true);
            ms = new MemoryStream(buffer);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(@"Unable to decrypt and initialize the remote identification file.", ex);
        }
        Byte[] idenc;
        try {
            Debughelper(@"Accessing crypto-stream...");
            CryptoStream cryptostream = new CryptoStream(ms, tdes.CreateDecryptor(), CryptoStreamMode.Read);
            // Only the number of bytes given in v[3] is requested, in a single Read call; anything
            // the stream holds past that is ignored.
            idenc = new Byte[tablekeylength];
            cryptostream.Read(idenc, 0, tablekeylength);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(@"Unable to read the encrypted identification content.", ex);
        }
        String rawidenc = Encoding.UTF8.GetString(idenc);
        v = rawidenc.Split(new String[] { "\r\n" }, StringSplitOptions.None);
        // The decrypted text must split into the nonce, the Base64 ID, the Base64 signature and
        // one remaining part.
        if (v.Length != 4) throw new InvalidOperationException(@"Unexpected data returned for encrypted content");
        sbcontents = new StringBuilder();
        sbcontents.AppendLine(v[0]);
        sbcontents.AppendLine(v[1]);
        // The signature covers the nonce line and the ID line, rebuilt with AppendLine just as in
        // VerifyConfiguration.
        String rehashdata = sbcontents.ToString();
        String uniquerehash = v[0];
        // A different nonce means the reply was not produced for this request.
        if (b64unique != uniquerehash) throw new InvalidOperationException(@"Hash calculated locally does not match remote.");
        Byte[] decodedid;
        Byte[] decodedidsig;
        try {
            Debughelper(@"Getting remote ID and signature from secured content...");
            decodedid = Convert.FromBase64String(v[1]);
            decodedidsig = Convert.FromBase64String(v[2]);
            Byte[] iddata = Encoding.ASCII.GetBytes(rehashdata);
            contentshash = contentshasher.ComputeHash(iddata);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(@"Unable to decode the remote ID and its signature.", ex);
        }
        Debughelper(@"Initializing signature operation...");
        // The ID is checked against the key file's public key, not the per-request key, so it must
        // be signed with the private key that matches the key file.
        rsa = new RSACryptoServiceProvider();
        rsa.ImportCspBlob(_key);
        RSAPKCS1SignatureDeformatter idvalidator = new RSAPKCS1SignatureDeformatter(rsa);
        idvalidator.SetHashAlgorithm(@"MD5");
        bool trusted;
        try {
            trusted = idvalidator.VerifySignature(contentshash, decodedidsig);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(@"Unable to validate the remote ID signature.", ex);
        }
        
        Debughelper(@"Detecting final verification of ID key...");
        if (!trusted) throw new InvalidOperationException(@"Peer has rejected ID exchange process.");
        Debughelper(@"ID key verified & confirmed.  Knocking down signing logic with hardened implementation.");
        _privatekey = decodedid;
        // The ID bytes are read as UTF-8 XML, which LaunchApplication loads through
        // GetLicenseContent.
        _UID = Encoding.UTF8.GetString(_privatekey);
        Debughelper(@"Construction of dataset complete.  Exiting ID file exchange.");
    }

    /// <summary>
    /// Loads the ID XML into a DataSet. An optional status_update table shows its first cell as
    /// rich text. A callstack table with at least one row and one column is required, and its first
    /// cell, passed through Convert.ToBoolean, is returned. For example, "True" allows the launch
    /// and "False" leads to the not-authorized dialog, while other text throws FormatException.
    /// </summary>
    static bool LaunchApplication()
    {
        String value = GetLicenseContent();
        DataSet ds = new DataSet();
        try {
            Debughelper(@"Creating receiving dataset; preparing to load package...");
            // An empty _UID, as before any exchange, makes ReadXml fail; that failure is wrapped
            // as InvalidOperationException.
            ds.ReadXml(new StringReader(value));
        }
        catch (Exception ex)
        {
            Debughelper(ex);
            throw new InvalidOperationException(@"An error occurred while initializing the result datastructure.", ex);
        }
        Debughelper(@"Incoming dataset has been compiled.");
        if (ds.Tables.Contains("status_update")) {
            Debughelper(@"Update signal received.");
            DataTable dtmessage = ds.Tables["status_update"];
            if (dtmessage.Columns.Count > 0 && dtmessage.Rows.Count > 0) {
                RtfDialog.ShowRtf(dtmessage.Rows[0][0].ToString());
            }
        }
        if (!ds.Tables.Contains("callstack")) {
            throw new InvalidOperationException(@"Bad data structure returned from peers.");    
        }
        if (ds.Tables["callstack"].Rows.Count < 1) {
            throw new InvalidOperationException(@"Application not authorized for LAUNCH.  Try again later.");    
        }
        if (ds.Tables["callstack"].Columns.Count < 1) {
            throw new InvalidOperationException(@"Application not authorized for LAUNCH.  Try again later.");    
        }
        Debughelper(@"Structure of incoming data has resolved to the proper CALLSTACK match.");
        return Convert.ToBoolean(ds.Tables["callstack"].Rows[0][0]);
    }

    /// <summary>
    /// Opens the log for appending only when _debughelper is set. When it is off, every Debughelper
    /// call returns at once.
    /// </summary>
    static void InitializeDebughelper() {
        if (!_debughelper) return;
        _debughelperstream = new StreamWriter(@"k:\debug.txt", true);
        Debughelper(@"Debug stream enabled.");
    }

    /// <summary>
    /// Each entry is prefixed with the local time and flushed immediately, so the log is complete
    /// even when the process is killed right afterwards.
    /// </summary>
    static void Debughelper(String s) {
        if (!_debughelper) return;
        _debughelperstream.Write(DateTime.Now.ToString() + @"    ");
        _debughelperstream.WriteLine(s);
        _debughelperstream.Flush();
    }

    /// <summary>
    /// Walks the InnerException chain, logging each message and stack trace. Any failure while
    /// logging is swallowed, so logging an exception never raises a new one.
    /// </summary>
    static void Debughelper(Exception e) 
    {
        try {
            StringBuilder sb =new StringBuilder();
            while (e != null) {
                sb.AppendLine(e.Message);
                sb.AppendLine(e.StackTrace);
                e = e.InnerException;
            }
            Debughelper(sb.ToString());
        }
        catch {
            // Never any exceptions
        }
    } 

    /// <summary>
    /// Proxy credentials from the login form, reused on every retry after a 407.
    /// </summary>
    static String _proxy_user;
    static String _proxy_password;
    /// <summary>
    /// Values read from the key file; of these, only the name is sent in requests.
    /// </summary>
    static String _whitelist_name;
    static String _whitelist_description;
    static String _whitelist_url;
    static String _authkey;
    /// <summary>
    /// Public key blob from the key file. It checks both the key file's own signature and the
    /// signature on the server's ID.
    /// </summary>
    static Byte[] _key;
    /// <summary>
    /// Raw ID bytes whose signature checked out.
    /// </summary>
    static Byte[] _privatekey;
    /// <summary>
    /// UTF-8 text of _privatekey; it stays empty until an exchange succeeds.
    /// </summary>
    static volatile String _UID = String.Empty;
    /// <summary>
    /// Set after the first 407 and never cleared.
    /// </summary>
    static Boolean _useproxy = false;
    /// <summary>
    /// When true, the static constructor opens the log file and every Debughelper call writes to
    /// it.
    /// </summary>
    static Boolean _debughelper = true;
    static StreamWriter _debughelperstream;

} // class LicenseChecker
