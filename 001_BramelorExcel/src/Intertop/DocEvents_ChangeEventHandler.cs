using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Intertop
{
    [ComVisible(false)]
    public delegate void DocEvents_ChangeEventHandler(Range Target);
}
