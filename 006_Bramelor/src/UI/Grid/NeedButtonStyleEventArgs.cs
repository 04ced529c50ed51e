using System;
using System.Drawing;


namespace Bramelor.UI.Grid
{
	/// <summary>
	/// The needed <see cref="ButtonStyle"/>
	/// </summary>
	public sealed class NeedButtonStyleEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the button style.
		/// </summary>
		/// <value>The button style.</value>
		public ButtonStyle ButtonStyle { get; set; }

		/// <summary>
		/// Gets or sets an image to contrubute to the look of the button.
		/// </summary>
		/// <value>The image.</value>
		public Image Image { get; set; }

		/// <summary>
		/// Whether the button is visible.
		/// </summary>
		/// <value><c>true</c> to show the button; <c>false</c> to hide it.</value>
		public bool Visible { get; set; }

		/// <summary>
		/// Row index of the cell or one of it's siblings.
		/// </summary>
		public int RowIndex { get; private set;}

		private NeedButtonStyleEventArgs()
		{
			Visible = true;
		}

		public NeedButtonStyleEventArgs(ButtonStyle buttonStyle, Image image, bool visible, int rowIndex)
			: this()
		{
			ButtonStyle = buttonStyle;
			Image = image;
			RowIndex = rowIndex;
			Visible = visible;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return obj.GetType() == typeof (NeedButtonStyleEventArgs) && Equals((NeedButtonStyleEventArgs)obj);
		}

		public bool Equals(NeedButtonStyleEventArgs obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Image is left out, so two requests that differ only in their picture count as equal.
			return Equals(obj.ButtonStyle, ButtonStyle) && obj.Visible.Equals(Visible) && obj.RowIndex == RowIndex;
		}

		/// <summary>
		/// Hashes the same three fields that Equals compares, so equal requests hash alike.
		/// ButtonStyle and Visible have public setters, so don't change them while an instance is a
		/// key in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			// Lets the multiplications by 397 wrap on overflow instead of throwing.
			unchecked
			{
				int result = ButtonStyle.GetHashCode();
				result = (result*397) ^ Visible.GetHashCode();
				result = (result*397) ^ RowIndex;
				return result;
			}
		}
	}
}
