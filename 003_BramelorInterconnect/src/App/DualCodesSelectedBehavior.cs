/*
 * Normalizes text typed or pasted into a multi-select combo so that line breaks become the list
 * separator, and switches off the base validation steps.
 */
#region Using Directives
using System;
using System.Drawing.Design;
using System.ComponentModel;
#endregion

namespace Bramelor.Interconnect.App
{
    public class DualCodesSelectedBehavior : Bramelor.UI.Editors.MultiSelectListBehavior
    {
        public DualCodesSelectedBehavior()
        { }

        public override void OnTextChanging(Bramelor.UI.Editors.ComboEdit comboEdit, Bramelor.UI.Editors.TextChangingEventArgs args)
        {
            // Only one trailing newline is cut, so pasted text ending in a line break doesn't
            // leave an empty last item.
            if (args.NewText.EndsWith(Environment.NewLine))
                args.NewText = args.NewText.Substring(0, args.NewText.Length - Environment.NewLine.Length);
            args.NewText = args.NewText.Replace(Environment.NewLine, base.ListSeparator).Trim();
            string[] words = args.NewText.Split(new string[] { base.ListSeparator }, StringSplitOptions.None);
            args.NewText = string.Join(base.ListSeparator, words);
            base.OnTextChanging(comboEdit, args);
        }

        /// <summary>
        /// Both validation overrides are empty and don't call the base class.
        /// </summary>
        public override void OnValidated(Bramelor.UI.Editors.ComboEdit comboEdit, EventArgs e)
        { }

        public override void OnValidating(Bramelor.UI.Editors.ComboEdit comboEdit, CancelEventArgs e)
        { }
    }
}
