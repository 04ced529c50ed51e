/*
 * Picks frames out of one source image, either by plain index or by an enum value. The enum
 * overloads treat the frames as rows, with one frame per distinct enum value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Bramelor.UI
{
	public class DrawStateImageList
	{
		private Image _sourceImage;
		private Size _itemSize;
		public DrawStateImageList(Image sourceImage, Size itemSize)
		{
			_sourceImage = sourceImage;
			_itemSize = itemSize;
		}
		public Image this[int index] { get { return _sourceImage.ItemFromImageList(_itemSize, index); } }
		/// <summary>
		/// The enum's underlying type must be int; unboxing any other type throws
		/// InvalidCastException.
		/// </summary>
		public Image this[Enum value] { get { return this[(int)(object)value]; } }
		public Image this[DrawState drawState] { get { return this[(Enum)drawState]; } }

		public Image this[int imageIndex, int itemCount, int index] { get { return this[imageIndex * itemCount + index]; } }
		public Image this[int imageIndex, Enum value] 
		{ 
			get 
			{
				// Aliased enum values count once. Example: with four states, imageIndex 2 and
				// value 1 give frame 2*4+1 = 9.
				int itemCount = Enum.GetValues(value.GetType()).Cast<int>().Distinct().Count();
				return this[imageIndex, itemCount, (int)(object)value]; 
			} 
		}
		public Image this[int imageIndex, DrawState drawState] { get { return this[imageIndex, (Enum)drawState]; } }

		public Image SourceImage { get { return _sourceImage; } }
	}
}
