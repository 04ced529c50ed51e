/*
 * Command that only carries a caption; its execute step is empty, so running it performs no action
 * of its own.
 */
using System.Windows.Forms;

namespace Bramelor.Application
{
	public sealed class CommandGroup : ApplicationCommand<ITypedServiceProvider>
	{
		public CommandGroup(ITypedServiceProvider reciver, string caption)
			: base(reciver)
		{
			Caption = caption;
		}

		protected override void  PerformExecute()
		{
			
		}
	}
}
