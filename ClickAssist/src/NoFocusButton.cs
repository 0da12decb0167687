/*
 * A Button that cannot take the keyboard focus: its constructor turns off the Selectable style,
 * and it otherwise behaves as a plain Button.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ClickAssist
{
    public class NoFocusButton : Button
    {
        private System.ComponentModel.IContainer components;

        public NoFocusButton() : base()
        {
            InitializeComponent();

            // Cannot be selected
            this.SetStyle(ControlStyles.Selectable, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
