using System;
using System.Windows.Forms;

namespace Bramelor.Application
{
    //ѕредставл€ет интерфейс хост контрола автоматом завод€щегос€ в платформенные службы.
    //––еализовывать как собственный класс-хост контрола.
	public interface IHostInstrumentControl: IDisposable
	{
		/// <summary>
		/// The host is disposable and exposes its tree and panel. Parent is settable, so the host
		/// can be placed under another control.
		/// </summary>
		ApplicationWindowsTree ApplicationWindowsTree { get; }
        HostInstrumentPanel Panel { get; }
        Control Parent { get; set; }
	}
}
