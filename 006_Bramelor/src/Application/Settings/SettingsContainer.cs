/*
 * Routes reads and writes of setting nodes to a storage provider chosen by each node's scope.
 * Session values live only in the node, Machine and UserMachine values go to per-namespace XML
 * .config files under the ApplicationData folder, and User values go to the database through
 * SelnetecSettingsUtils. The default namespace container is built in the constructor and serves
 * this class's indexer and InitSubsettings, while other namespaces get containers on first access
 * through Namespaces. Every write raises SettingChanging first, and a handler can cancel it.
 * Machine-scope writes are buffered in memory and only reach disk when Dispose flushes them, so
 * Dispose must be called for those changes to persist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

using BLToolkit;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using BLToolkit.EditableObjects;
using Bramelor.Data;

namespace Bramelor.Application.Settings
{  
    ///<summary>
    /// Container for all settings in a particular resource namespace.
    /// Access to both machine and user resource entries.
    /// User and machine names are NOT case sensitive.
    /// </summary>
    public class SettingsContainer : ISettingsEntries, IDisposable
    {
        private string _publisher;
        private string _product;
        private string _generation;
        /// <summary>
        /// Namespace containers read this through their User property; the User provider
        /// upper-cases it on every database call.
        /// </summary>
        private string _user;

        private string _defaultNamespace;

        /// <summary>
        /// There is one provider per scope. Machine and UserMachine share a single
        /// MachineValueProvider instance, which picks the folder from the node's scope.
        /// </summary>
        Dictionary<SettingsScope, IValueProvider> _valueProviders;

        /// <summary>
        /// Keys use the default case-sensitive string comparer. The default namespace is added in
        /// the constructor, and others are added by the SettingsNamespaces indexer.
        /// </summary>
        Dictionary<string, NamespaceSettingsContainer> _namespaceContainers;

        public SettingsContainer(string publisher, string product, string generation, string defaultNamespace, string user)
        {
            _publisher = publisher;
            _product = product;
            _generation = generation;
            _user = user;

            string seettingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // The folder is ApplicationData\publisher\product, with " generation" appended when
            // generation is not null or empty. For example, publisher "P", product "App" and
            // generation "2" give ...\P\App 2, and the user folder becomes ...\P\App 2\<user>.
            string settingFolderPath = Path.Combine(Path.Combine(seettingsFolder, publisher), String.IsNullOrEmpty(generation) ? product : String.Format("{0} {1}", product, generation));
            string userSettingsFolderPath = Path.Combine(settingFolderPath, user);

            // Building the provider creates both folders on disk if they are missing, so
            // constructing the container touches the file system.
            var machineSettingsProvider = new MachineValueProvider(settingFolderPath, userSettingsFolderPath);
            _valueProviders = new Dictionary<SettingsScope, IValueProvider>(); 
            _valueProviders.Add(SettingsScope.Session, new SessionValueProvider());
            _valueProviders.Add(SettingsScope.Machine, machineSettingsProvider);
            _valueProviders.Add(SettingsScope.UserMachine, machineSettingsProvider);
            _valueProviders.Add(SettingsScope.User, new UserValueProvider());
            _defaultNamespace = defaultNamespace;
            _namespaceContainers = new Dictionary<string, NamespaceSettingsContainer>();
            _namespaces = new SettingsNamespaces(this);
            // Registering the default container here means a later Namespaces[defaultNamespace]
            // returns this same instance rather than a new one.
            _namespaceContainers.Add(_defaultNamespace, new NamespaceSettingsContainer(this, _defaultNamespace));
        }

        /// <summary>
        /// Nothing is persisted. A value never written reads as the initial NotAssignedValue, and
        /// SettingsContainer.ReadValue then turns it into the node's default or throws.
        /// </summary>
        class SessionValueProvider : IValueProvider {
            public object ReadValue(SettingNode node) {
                return node.Info.Value;
            }

            public void WriteValue(SettingNode node, object value) {
                node.Info.Value = value;
            }
        }

        /// <summary>
        /// Stores per-user values in the database through SelnetecSettingsUtils. The user name is
        /// upper-cased on both read and write, which is what makes user names case-insensitive.
        /// </summary>
        class UserValueProvider : IValueProvider {
            /// <summary>
            /// A cached node value short-circuits the database. When no row exists, the default is
            /// returned without being cached, so each later read queries the database again until a
            /// row is written.
            /// </summary>
            public object ReadValue(SettingNode node) {
                if (node.Info.Value is NotAssignedValue) {
                    SelnetecSettingsUtils utils = DataAccessor.CreateInstance<SelnetecSettingsUtils>();
                    SelnetecSetting selnetecSetting = utils.LoadUserSettinsByKey(node.User.ToUpper(), node.Namespace, node.CompatiblePath);
                    if (selnetecSetting == null) {
                        if (node.Info.DefaultValue is NotAssignedValue) {
                            throw new InvalidOperationException("Value and default value is not assigned.");
                        }
                        return node.Info.DefaultValue;
                    }
                    else {
                        node.Info.Value = selnetecSetting.Value;
                        return node.Info.Value;
                    }    
                }
                else {
                    return node.Info.Value;
                }
            }

            public void WriteValue(SettingNode node, object value) {
                // Only null or a string is accepted. Null is passed through as a null value to the
                // stored procedure.
                if ((value != null)&&(!(value is string)))
                    throw new NotSupportedException("User setting support only string values");
                
                SelnetecSettingsUtils utils = DataAccessor.CreateInstance<SelnetecSettingsUtils>();                
                utils.SetSetting(node.User.ToUpper(), node.Namespace, node.CompatiblePath, (string)value);
                // The cached value is updated only after SetSetting returns, so a failing database
                // call leaves the node's previous value in place.
                node.Info.Value = value;
            }

            /// <summary>
            /// XML-serializes the value by its runtime type, indented and without a declaration. A
            /// null value throws ArgumentNullException.
            /// </summary>
            string Serialize(object value) {
                if (value == null) {
                    throw new ArgumentNullException();
                }

                string result = null;
                XmlSerializer serializer = new XmlSerializer(value.GetType());

                StringBuilder writerBuilder = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(writerBuilder, settings)) {
                    serializer.Serialize(xmlWriter, value);
                    result = writerBuilder.ToString();
                }

                return result;
            }

            /// <summary>
            /// Reverses Serialize for the given type, reading from the string.
            /// </summary>
            object Deserialize(string value, Type type) {
                XmlSerializer serializer = new XmlSerializer(type);

                using (StringReader reader = new StringReader(value)) {
                    return serializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// A single lock guards both storage dictionaries. Storages are created lazily, one per
        /// namespace and scope, and their pending writes stay in memory until Dispose.
        /// </summary>
        class MachineValueProvider : IValueProvider, IDisposable {
            private object _syncRoot;
            private string _machineFolderPath = null;
            private string _userMachineFolderPath = null;
            private Dictionary<string, XmlSettingsStorage> _machineXmlSettingsStorages = new Dictionary<string, XmlSettingsStorage>();
            private Dictionary<string, XmlSettingsStorage> _userMachineXmlSettingsStorages = new Dictionary<string, XmlSettingsStorage>();


            public MachineValueProvider(string machineFolderPath, string userMachineFolderPath) {
                _machineFolderPath = machineFolderPath;
                _userMachineFolderPath = userMachineFolderPath;

                if (!Directory.Exists(_machineFolderPath))
                    Directory.CreateDirectory(_machineFolderPath);
                if (!Directory.Exists(_userMachineFolderPath))
                    Directory.CreateDirectory(_userMachineFolderPath);
            }

            public object ReadValue(SettingNode node) {
                lock (SyncRoot) {
                    // After a write, the node holds the new value, so pending unflushed writes are
                    // visible here even though the storage only reads the saved file. A value read
                    // from the file is not cached on the node.
                    if (!(node.Info.Value is NotAssignedValue)) {
                        return node.Info.Value;
                    }

                    object value = GetXmlSettingsStorage(node).GetEntry(node.FullPath);
                    return value;
                }
            }

            public void WriteValue(SettingNode node, object value) {
                lock (SyncRoot) {
                    node.Info.Value = value;
                    // When the value equals an assigned default, a marker is stored instead of the
                    // value. On flush this removes any stored value, so later reads fall back to
                    // the default.
                    bool isDefaultValue = (!node.IsDefaultValueNotAssigned) && (object.Equals(value, node.DefaultValue));
                    GetXmlSettingsStorage(node).SetEntry(node.FullPath, value, isDefaultValue);
                }
            }

            /// <summary>
            /// Storages are keyed by namespace name, and the file is
            /// &lt;folder&gt;\&lt;namespace&gt;.config. For example, namespace "Main" in Machine
            /// scope maps to &lt;machineFolder&gt;\Main.config. Any scope other than Machine or
            /// UserMachine throws NotSupportedException.
            /// </summary>
            XmlSettingsStorage GetXmlSettingsStorage(SettingNode node) {
                string key = node.Namespace;
                Dictionary<string, XmlSettingsStorage> storages = null;

                if (node.Scope == SettingsScope.Machine)
                    storages = _machineXmlSettingsStorages;
                else if (node.Scope == SettingsScope.UserMachine)
                    storages = _userMachineXmlSettingsStorages;
                else
                    throw new NotSupportedException();

                if (!storages.ContainsKey(key)) {
                    storages[key] = new XmlSettingsStorage(String.Format("{0}.config", Path.Combine((node.Scope == SettingsScope.Machine ? _machineFolderPath : _userMachineFolderPath), key)));
                }

                return storages[key];
            }

            object SyncRoot {
                get {
                    if (_syncRoot == null) {
                        // CompareExchange ensures that concurrent first callers all end up locking
                        // on the same object.
                        Interlocked.CompareExchange(ref _syncRoot, new Object(), null);
                    }
                    return _syncRoot;
                }
            }

            /// <summary>
            /// Each storage writes its pending entries to its file here. Nothing buffered by
            /// WriteValue is saved before this call.
            /// </summary>
            public void Dispose() {
                foreach (string key in _machineXmlSettingsStorages.Keys) {
                    _machineXmlSettingsStorages[key].Flush();
                }
                foreach (string key in _userMachineXmlSettingsStorages.Keys) {
                    _userMachineXmlSettingsStorages[key].Flush();
                }
            }

            /// <summary>
            /// Buffers pending entries in memory and reads values from the XML file, whose document
            /// is loaded lazily and then cached for both reads and flushes.
            /// </summary>
            class XmlSettingsStorage {
                private readonly XmlNamespaceManager _nsmgr;
                private string _filePath = null;
                private readonly XNamespace _tj = (XNamespace)"http://www.settings-vendor.example";
                private XDocument _document = null;
                /// <summary>
                /// Keys compare case-insensitively, so two paths differing only in case overwrite
                /// each other's pending entry.
                /// </summary>
                private Dictionary<string, XElement> _entries = new Dictionary<string, XElement>(StringComparer.InvariantCultureIgnoreCase);

                public XmlSettingsStorage(string filePath) {
                    _filePath = filePath;
                    _nsmgr = new XmlNamespaceManager(new NameTable());
                    _nsmgr.AddNamespace("tj", _tj.NamespaceName);
                }

                /// <summary>
                /// There are three cases. A default gives a tj:IsDefault marker, null gives a null
                /// entry, and anything else gives its serialized element tagged with its
                /// assembly-qualified type so GetEntryFromFile can rebuild it. All three cases
                /// clear the stored value or replace it on flush.
                /// </summary>
                public void SetEntry(string name, object value, bool isDefaultValue) {
                    lock (((ICollection)_entries).SyncRoot) {
                        if (isDefaultValue) {
                            _entries[name] = new XElement(_tj + "IsDefault");
                        }
                        else if (value == null) {
                            _entries[name] = null;
                        }
                        else {
                            XElement element = XElement.Parse(Serialize(value));
                            element.Add(new XAttribute("Type", value.GetType().AssemblyQualifiedName));
                            _entries[name] = element;
                        }
                    }
                }

                /// <summary>
                /// Reads only the saved document and ignores pending entries in _entries.
                /// </summary>
                public object GetEntry(string name) {
                    lock (((ICollection)_entries).SyncRoot) {
                        return GetEntryFromFile(name);
                    }
                }

                object GetEntryFromFile(string name) {
                    // If the file is missing, NotAssignedValue is returned and _document stays
                    // null, so the file is checked again on the next call.
                    if (_document == null) {
                        if (!File.Exists(_filePath)) {
                            return new NotAssignedValue();
                        }
                        _document = XDocument.Load(_filePath);
                    }

                    string path = name;
                    string[] pathParts = path.Split('/');
                    // The first path segment is swapped for the SettingsSpring root. For example,
                    // "Ns/A/B" becomes tj:SettingsSpring/tj:A/tj:B, each part as an XML name ("A B" as A_x0020_B).
                    pathParts[0] = "SettingsSpring";

                    path = String.Join("/", pathParts.Select(s => "tj:" + XmlConvert.EncodeLocalName(s)).ToArray());

                    XElement element = _document.XPathSelectElement(path, _nsmgr);
                    // A missing path element, or one with no value child, means the setting was
                    // never saved or was cleared by a null or default write.
                    if (element == null) {
                        return new NotAssignedValue();
                    }
                    // Only children outside the tj namespace hold values, and more than one is
                    // treated as invalid data.
                    XElement[] subElements = element.Elements().Where(x=>x.Name.Namespace != _tj.NamespaceName).ToArray();
                    if (subElements.Length > 1) {
                        throw new ArgumentException();
                    }
                    if (subElements.Length == 0) {
                        return new NotAssignedValue();
                    }
                    element = subElements[0];
                    // The Type attribute written by SetEntry selects the type that XmlSerializer
                    // rebuilds.
                    Type type = Type.GetType(element.Attribute("Type").Value);
                    return Deserialize(element.ToString(), type);
                }

                /// <summary>
                /// Does nothing when no entries are pending. Otherwise it loads the file or creates
                /// a document with a SettingsSpring root that declares the tj prefix, applies each
                /// entry, saves, and clears the buffer.
                /// </summary>
                public void Flush() {
                    lock (((ICollection)_entries).SyncRoot) {
                        if (_entries.Count > 0) {
                            if (_document == null) {
                                if (File.Exists(_filePath))
                                    _document = XDocument.Load(_filePath);
                                else {
                                    _document = new XDocument(
                                        new XElement(_tj + "SettingsSpring",
                                        new XAttribute(XNamespace.Xmlns + "tj", _tj.NamespaceName),
                                        new XComment("Settings container")));
                                }
                            }

                            foreach (var pair in _entries) {
                                CreateUpdateElement(pair.Key, pair.Value);
                            }
                            _document.Save(_filePath);
                            _entries.Clear();
                        }
                    }
                }

                void CreateUpdateElement(string key, XElement value) {
                    // The key is appended directly after "SettingsSpring" before splitting on '/'.
                    // For example, key "/A/B" gives tj:SettingsSpring/tj:A/tj:B, each part
                    // XML-name encoded.
                    string path = String.Format("SettingsSpring{0}", key);
                    string[] nameParts2 = path.Split('/').Select(XmlConvert.EncodeLocalName).ToArray();
                    string[] nameParts = nameParts2.Select(s => "tj:" + s).ToArray();
                    path = String.Join("/", nameParts);
                    XElement element = _document.XPathSelectElement(path, _nsmgr);
                    // When the full path is missing, it is built from the root one level at a
                    // time, reusing existing children. A document without the SettingsSpring root
                    // throws InvalidDataException.
                    if (element == null) {
                        // create path;
                        XElement el = _document.XPathSelectElement("tj:SettingsSpring", _nsmgr);
                        if (el == null)
                            throw new InvalidDataException();

                        for (int i = 1; i < nameParts2.Length; i++) {
                            element = el.XPathSelectElement(nameParts[i], _nsmgr);
                            if (element == null) {
                                element = new XElement(_tj + nameParts2[i]);
                                el.Add(element);
                            }
                            el = element;
                        }
                    }

                    // Any Type attribute and all non-tj children are removed first, so the
                    // previous value is always replaced rather than appended to.
                    if (element.Attribute("Type") != null)
                        element.Attribute("Type").Remove();

                    element.Elements().Where(x => x.Name.NamespaceName != _tj.NamespaceName).Remove();

                    if (value != null) {
                        // The IsDefault marker is in the tj namespace and is never added, so a
                        // default write, like a null entry, leaves the element empty.
                        if (value.Name.NamespaceName != _tj.NamespaceName) {
                            element.Add(value);
                        }
                    }
                }

                string Serialize(object value) {
                    if (value == null) {
                        throw new ArgumentNullException();
                    }

                    string result = null;
                    XmlSerializer serializer = new XmlSerializer(value.GetType());

                    StringBuilder writerBuilder = new StringBuilder();
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.OmitXmlDeclaration = true;
                    settings.Indent = true;

                    using (XmlWriter xmlWriter = XmlWriter.Create(writerBuilder, settings)) {
                        serializer.Serialize(xmlWriter, value);
                        result = writerBuilder.ToString();
                    }

                    return result;
                }

                object Deserialize(string value, Type type) {
                    XmlSerializer serializer = new XmlSerializer(type);

                    using (StringReader reader = new StringReader(value)) {
                        return serializer.Deserialize(reader);
                    }
                }

            }
        }

        public string DefaultNamespace {
            get { return _defaultNamespace; }
        }

        /// <summary>
        /// Kept private so that only WriteValue raises it; subscription goes through the
        /// SettingChanging accessors.
        /// </summary>
        event EventHandler<SettingChangingEventArgs> _settingChanging;

        public event EventHandler<SettingChangingEventArgs> SettingChanging {
            add { _settingChanging += value; }
            remove { _settingChanging -= value; }
        }

        #region ISettingsEntries Members

        /// <summary>
        /// Delegates to the default namespace container; other namespaces are reached through
        /// Namespaces.
        /// </summary>
        public ISettingsEntry this[string name]
        {
            get {
                return _namespaceContainers[_defaultNamespace][name];
            }
        }

        public void InitSubsettings(string name) {
            _namespaceContainers[_defaultNamespace].InitSubsettings(name);
        }

        public void InitSubsettings(string name, object defaultValue) {
            _namespaceContainers[_defaultNamespace].InitSubsettings(name, defaultValue);
        }
        
        public void InitSubsettings(string name, SettingsScope scope, object defaultValue) {
            _namespaceContainers[_defaultNamespace].InitSubsettings(name, scope, defaultValue);
        }

        #endregion

        /// <summary>
        /// The provider is looked up by the node's own scope. A NotAssignedValue result from any
        /// provider becomes the node's default, and it throws when no default was assigned either.
        /// </summary>
        internal object ReadValue(SettingNode node) {
            if (node.IsEmpty)
                throw new InvalidOperationException("Value not suitable for empty node");

            IValueProvider valueProvider = _valueProviders[node.Info.Scope];
            if (valueProvider == null) {
                throw new NotSupportedException(String.Format("Settings scope '{0}' not supported.", node.Scope));
            }

            object value = valueProvider.ReadValue(node);

            if (value is NotAssignedValue) {
                if (node.IsDefaultValueNotAssigned) {
                    throw new InvalidOperationException("Value and default value is not assigned.");
                }
                return node.DefaultValue;
            }
            else {
                return value;
            }
        }

        /// <summary>
        /// Handlers run before the provider and see the proposed value. If any handler sets Cancel,
        /// the write is dropped silently, and the event fires even when the value is unchanged.
        /// </summary>
        internal void WriteValue(SettingNode node, object value) {
            SettingChangingEventArgs args = new SettingChangingEventArgs(node, value);
            if (_settingChanging != null) _settingChanging(this, args);
            if (args.Cancel) return;

            IValueProvider valueProvider = _valueProviders[node.Info.Scope];
            if (valueProvider == null) {
                throw new NotSupportedException(String.Format("Settings scope '{0}' not supported.", node.Scope));
            }
            valueProvider.WriteValue(node, value);
        }

        /// <summary>
        /// Each namespace has a root node named after the namespace, and all entry operations
        /// delegate to that node.
        /// </summary>
        public sealed class NamespaceSettingsContainer : ISettingsEntries {
            private SettingsContainer _owner;
            private string _namespace;
            private SettingNode _root;

            public NamespaceSettingsContainer(SettingsContainer owner, string @namespace) {
                _owner = owner;
                _namespace = @namespace;
                _root = new SettingNode(this, _namespace);
            }

            /// <summary>
            /// Every namespace container shares the single user given to the owning
            /// SettingsContainer.
            /// </summary>
            internal string User { get { return _owner._user; } }

            internal SettingsContainer Owner { get { return _owner; } }

            internal string Namespace { get { return _namespace; } }

            #region ISettingsEntries Members

            public ISettingsEntry this[string name] {
                get { return _root[name]; }
            }

            public void InitSubsettings(string name) {
                _root.InitSubsettings(name);
            }

            public void InitSubsettings(string name, object defaultValue) {
                _root.InitSubsettings(name, defaultValue);
            }

            public void InitSubsettings(string name, SettingsScope scope, object defaultValue) {
                _root.InitSubsettings(name, scope, defaultValue);
            }
            #endregion
        }

        #region ISettingsEntries Members

        private SettingsNamespaces _namespaces;
        public ISettingsNamespaces Namespaces { get { return _namespaces; } }

        private class SettingsNamespaces : ISettingsNamespaces {
            private SettingsContainer _owner;

            public SettingsNamespaces(SettingsContainer owner) {
                _owner = owner;
            }

            /// <summary>
            /// A namespace container is created and registered the first time its name is
            /// requested; later requests return the same instance.
            /// </summary>
            public ISettingsEntries this[string name] {
                get {
                    if (!_owner._namespaceContainers.ContainsKey(name)) {
                        _owner._namespaceContainers.Add(name, new NamespaceSettingsContainer(_owner, name));
                    }
                    return _owner._namespaceContainers[name];
                }
            }
        }

        #endregion

        public void Dispose() {
            // Distinct keeps the MachineValueProvider shared by Machine and UserMachine from being
            // disposed, and so flushed, twice.
            foreach (var valueProvider in _valueProviders.Values.Where(x => x is IDisposable).Distinct()) {
                ((IDisposable)valueProvider).Dispose();
            }
        }

        /// <summary>
        /// Providers read and write through the node's Info. A provider returns NotAssignedValue
        /// when it has nothing stored.
        /// </summary>
        private interface IValueProvider {
            object ReadValue(SettingNode node);
            void WriteValue(SettingNode node, object value);
        }
    }

    class SettingNodeInfo {
        /// <summary>
        /// Starting as NotAssignedValue is how providers tell a never-read, never-written node from
        /// one holding null.
        /// </summary>
        public object Value = new NotAssignedValue();
        public object DefaultValue;
        public SettingsScope Scope;
    }

    /// <summary>
    /// Carries the node and its proposed value to SettingChanging handlers, and Cancel from
    /// CancelEventArgs lets them stop the write.
    /// </summary>
    public class SettingChangingEventArgs : System.ComponentModel.CancelEventArgs {
        public readonly ISettingsEntry Node;
        public readonly object Value;

        public SettingChangingEventArgs(ISettingsEntry node, object value) {
            Node = node;
            Value = value;
        }
    }
}
