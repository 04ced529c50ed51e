using System;
using System.Windows.Forms;
using System.Drawing;

namespace RawDataManager.FilterForm.FilterControls
{
	/// <summary>
	/// A label that grows and shrinks as text is added and removed!
	/// </summary>
	public  class AutoSizeLabel : Label
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public AutoSizeLabel() 
		{
			// normally this wouldn't be needed, but if the Text property is empty on
			// instantiation, our OnTextChanged method, never gets called, so we need
			// to make sure we make the call here at least once initially to set everything up.
			OnTextChanged( EventArgs.Empty );
		}

        /// <summary>
        /// A label that grows and shrinks as text is added and removed!
        /// </summary>
        public AutoSizeLabel(string text) : this() 
        { 
            // calling 'this()' reuses the default constructor, so the
            // setup code is kept in one place only.
            this.Text = text; // append text passed through
        }

		/// <summary>
		/// This event is hookable by any subscribers.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnTextChanged(EventArgs e)
		{
			// this is the method responsible for getting this control sizing itself
			AdaptVerticalSize();

			// call the base class so that any other subscribers
			// are still able to hook into this event.
			base.OnTextChanged( e );
		}


		/// <summary>
		/// This event is hookable by any subscribers.  If the user reassigns
		/// the default font, we might have to handle resizing to accomodate the new font!
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFontChanged(	EventArgs e )
		{
			// calculate new size!!!
			AdaptVerticalSize();

			// tell the world that someone change the font!!
			base.OnFontChanged( e ); 
		}


		/// <summary>
		/// Adapts the vertical size to fit the contents
		/// </summary>
		private void AdaptVerticalSize()
		{
			/*
			*  Suspend Layout: stop processing any layout events
			*  until the size is changed    
			*/
			SuspendLayout();

			// get a reference to this control's graphics obj so that we can
			// measure the text below
			Graphics grfx = CreateGraphics();

			// measure the expected height of this text label with it's embeded font, with the 
			// width of this control... (knowing that the height WILL be adjusted)
			int height = 
				(int)Math.Ceiling( grfx.MeasureString( this.Text, this.Font, this.Width ).Height );
			
			// we no longer need the graphics obj reference
			grfx.Dispose();

			// if the new calculated `height value` is different from existing... only then 
			// should we try to refresh/redraw... otherwise we might cause flicker...
			if( this.Height != height ) 
				this.Height = height; // set this controls height, so that it's vertically sized to fit...

			/*
			*  Resume Layout: allow the control to respond as it normally would to 
			*  layout events...
			*/
			ResumeLayout();
		}


		/// <summary>
		/// Hooking into a system callback when our control is sized.  We want to make sure that everytime
		/// A specific AutoSizeLabel control is sized, that we call the AdaptVerticalSize() method
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// resize our height if necessary
			AdaptVerticalSize();

			// give an oppertunity to subscribers of this event to handle the event
			// however they want to...
			base.OnSizeChanged(e);
		}


	} // Class
} // Namespace
