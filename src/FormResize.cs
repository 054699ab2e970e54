namespace ZalleDor
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Scales a form's controls, and their fonts where asked, from its design size to its size now.</summary>
    public static class FormResize
    {
        private static readonly Dictionary<Form, Size> designSize = new Dictionary<Form, Size>();
        private static readonly Dictionary<Form, Size> sizeAtResizeBegin = new Dictionary<Form, Size>();
        private static readonly Dictionary<Control, Rectangle> designBounds = new Dictionary<Control, Rectangle>();
        private static readonly Dictionary<Control, Font> designFont = new Dictionary<Control, Font>();

        /// <summary>Records the design size with each control's bounds and font, then lays the controls out.</summary>
        /// <remarks>The place and saving arguments (left, top, settingsName, restoreSaved) go unused: the form stays where it opens.</remarks>
        public static void Resize(Form form, int left, int top, int width, int height, bool resizeControls, bool resizeFonts, string settingsName, bool restoreSaved)
        {
            designSize[form] = new Size(width, height);
            foreach (Control control in AllControls(form))
            {
                designBounds[control] = control.Bounds;
                designFont[control] = control.Font;
            }
            LayOut(form, resizeControls, resizeFonts);
        }

        public static void UserManualResizeBegin(Form form)
        {
            sizeAtResizeBegin[form] = form.ClientSize;
        }

        /// <param name="savePlace">Unused: nothing is saved</param>
        /// <param name="onlyWhenSizeChanged">Leaves the layout alone when the form was only moved</param>
        public static void UserManualResizeEnd(Form form, bool resizeControls, bool resizeFonts, bool savePlace, bool onlyWhenSizeChanged)
        {
            if (onlyWhenSizeChanged && sizeAtResizeBegin.TryGetValue(form, out Size before) && before == form.ClientSize) return;
            LayOut(form, resizeControls, resizeFonts);
        }

        private static void LayOut(Form form, bool resizeControls, bool resizeFonts)
        {
            float x = (float)form.ClientSize.Width / designSize[form].Width, y = (float)form.ClientSize.Height / designSize[form].Height;
            foreach (Control control in AllControls(form))
            {
                Rectangle b = designBounds[control];
                if (resizeControls) control.Bounds = Rectangle.Round(new RectangleF(b.X * x, b.Y * y, b.Width * x, b.Height * y));
                Font f = designFont[control];
                if (resizeFonts) control.Font = new Font(f.FontFamily, f.Size * System.Math.Min(x, y), f.Style, f.Unit);
            }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in AllControls(control)) yield return child;
            }
        }
    }
}
