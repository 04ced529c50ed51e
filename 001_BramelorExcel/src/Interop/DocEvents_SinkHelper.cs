using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bramelor.Excel.Interop
{
	/// <summary>
	/// Sink advised on a worksheet's connection point, one per subscribed handler, as AppEvents_SinkHelper
	/// is for the application. Events with a ref Cancel call the handler directly so Cancel flows back.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class DocEvents_SinkHelper : DocEvents
	{
		/// <summary>
		/// Set by the provider from Advise and passed back to Unadvise when this sink is removed.
		/// </summary>
		public int DwCookie;

		public DocEvents_SelectionChangeEventHandler SelectionChangeDelegate;

		public DocEvents_BeforeDoubleClickEventHandler BeforeDoubleClickDelegate;

		public DocEvents_BeforeRightClickEventHandler BeforeRightClickDelegate;

		public DocEvents_ActivateEventHandler ActivateDelegate;

		public DocEvents_DeactivateEventHandler DeactivateDelegate;

		public DocEvents_CalculateEventHandler CalculateDelegate;

		public DocEvents_ChangeEventHandler ChangeDelegate;

		public DocEvents_FollowHyperlinkEventHandler FollowHyperlinkDelegate;

		public DocEvents_PivotTableUpdateEventHandler PivotTableUpdateDelegate;

		/// <summary>
		/// Calls each handler in turn, on the thread of a target that implements ISynchronizeInvoke.
		/// </summary>
		void InvokeDelegate(Delegate @delegate, params object[] @params)
		{
			if (@delegate != null)
			{
				lock (this)
				{
					foreach (Delegate delegate2 in @delegate.GetInvocationList())
					{
						ISynchronizeInvoke synchronizeInvoke = delegate2.Target as ISynchronizeInvoke;
						if (synchronizeInvoke != null)
							synchronizeInvoke.Invoke(delegate2, @params);
						else
							delegate2.DynamicInvoke(@params);
					}
				}
			}
		}

		public void SelectionChange(Range Target)
		{
			InvokeDelegate(SelectionChangeDelegate, Target);
		}

		public void BeforeDoubleClick(Range Target, ref bool Cancel)
		{
			if (BeforeDoubleClickDelegate != null)
				BeforeDoubleClickDelegate(Target, ref Cancel);
		}

		public void BeforeRightClick(Range Target, ref bool Cancel)
		{
			if (BeforeRightClickDelegate != null)
				BeforeRightClickDelegate(Target, ref Cancel);
		}

		public void Activate()
		{
			InvokeDelegate(ActivateDelegate);
		}

		public void Deactivate()
		{
			InvokeDelegate(DeactivateDelegate);
		}

		public void Calculate()
		{
			InvokeDelegate(CalculateDelegate);
		}

		public void Change(Range Target)
		{
			InvokeDelegate(ChangeDelegate, Target);
		}

		public void FollowHyperlink(Hyperlink Target)
		{
			InvokeDelegate(FollowHyperlinkDelegate, Target);
		}

		public void PivotTableUpdate(PivotTable Target)
		{
			InvokeDelegate(PivotTableUpdateDelegate, Target);
		}
	}
}
