/*
 * Makes a Button that is drawn entirely by a stack of docked panels, with a label on top for the
 * text. The panels' background images are swapped to show normal, highlighted, pressed and
 * turned-on looks, chosen from three flags by RedrawVista. Mouse handlers on the control and on
 * every child panel update those flags. When CanBeTurnedOn is set, a left click toggles
 * IsTurnedOn, and turning a button on turns off sibling SquareButtons in the same parent. The
 * first mouse enter hooks MouseMove on overlapping controls of the form, so moving away clears the
 * highlight.
 */
using System;
using System.Windows.Forms;
namespace Syvetix.CheapVista
{
	public class SquareButton : Button
	{
		/// <summary>
		/// Hides Button.Click with new and is raised only from AllMouseUp. Code that holds this
		/// control through a Button reference binds to the base event instead.
		/// </summary>
		new public event EventHandler Click;
		/// <summary>
		/// Raised by the IsTurnedOn setter on every assignment of true, even when the button is
		/// already on.
		/// </summary>
		public event EventHandler TurnedOn;
		/// <summary>
		/// While true, both drawing methods use the turned-on images whatever vistaTurnedOn holds.
		/// It defaults to true, so the turned-on look shows until this is cleared.
		/// </summary>
		bool alwaysTurnedOn = true;
		public bool vistaDepressed;
		public bool vistaTurnedOn;
		public bool vistaHighlit;
		/// <summary>
		/// Set by MapParent, so the form's controls are hooked only on the first mouse enter.
		/// </summary>
		bool mappedParent;
		private Panel panSelected;
		private Panel panTopBorder;
		private Panel panBottomBorder;
		private Panel panNoBorder;
		private Panel panRightBorder;
		private Panel panLeftBorder;
		private Panel panInnerMid;
		private Panel panInnerRight;
		private Panel panInnerLeft;
		private Label labText;
		
		bool canBeTurnedOn;
		bool canBeTurnedOff;
		#region " Construction "
		/// <summary>
		/// Copies text, layout and position from b. With replace true, b must already have a
		/// parent, which this control joins in b's place.
		/// </summary>
		public SquareButton(Button b, bool replace)
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must follow InitializeComponent so the child panels and label exist when their mouse
			// events are hooked.
			MapEvents(this);
			this.Text = b.Text;
			this.Anchor = b.Anchor;
			this.Dock = b.Dock;
			this.Location = b.Location;
			this.Size = b.Size;
			this.Name = b.Name + "_Vista";
			
			if (replace) {
				b.Parent.Controls.Add(this);
				b.Parent.Controls.Remove(b);
				this.BringToFront();
			}
		}

		public SquareButton()
		{
			
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			MapEvents(this);
		}
		
		public bool IsTurnedOn {
			get { return vistaTurnedOn; }
			set {
				if (value) {
					// Siblings are cleared before this flag is set. Their setters receive false
					// and so do not call TurnOffOthers again.
					this.TurnOffOthers();
				}
				vistaTurnedOn = value;
				RedrawVista();
				if (value & TurnedOn != null) {
					TurnedOn(this, new EventArgs());
				}
			}
		}
		public void TurnOffOthers()
		{
			if ((Parent != null)) {
				foreach (Control c in this.Parent.Controls) {
					SquareButton sb = c as SquareButton;
					if (sb != null && sb != this) {
						sb.IsTurnedOn = false;
					}
				}
			}
		}
		#endregion
		
		#region " Event Handling "
		/// <summary>
		/// Recurses through the controls present at the time of the call, so presses on the label
		/// or the panels reach these handlers. Children added later are not hooked.
		/// </summary>
		private void MapEvents(Control c)
		{
			c.MouseEnter += this.AllMouseEnter;
			c.MouseLeave += this.AllMouseLeave;
			c.MouseUp += this.AllMouseUp;
			c.MouseDown += this.AllMouseDown;
			foreach (Control c1 in c.Controls) {
				this.MapEvents(c1);
			}
		}
		void AllMouseUp(object sender, MouseEventArgs ea)
		{
			// ea.Location is relative to the control that raised the event. A release judged
			// outside the button neither toggles nor raises Click.
			if (!this.ClientRectangle.Contains(ea.Location))
				return;
			
			if (ea.Button == MouseButtons.Left) {
				vistaDepressed = false;
				
				if (canBeTurnedOn) {
					// An off button turns on; an on button turns off only when CanBeTurnedOff is
					// set. For example, with CanBeTurnedOn true and CanBeTurnedOff false, clicking
					// an on button leaves it on.
					if (!IsTurnedOn || canBeTurnedOff) {
						IsTurnedOn = !IsTurnedOn;
					}
				}
				// Repainting and pumping messages before Click lets the released look appear
				// before handlers run.
				RedrawVista();
				this.Refresh();
				Application.DoEvents();
				this.FireClick(ea);
				this.Refresh();
				Application.DoEvents();
			}
		}
		void FireClick(EventArgs ea)
		{
			if (Click != null) {
				this.ActuallyFireClick(ea);
			}
		}
		void ActuallyFireClick(EventArgs ea)
		{
			Click(this, ea);
		}
		void AllMouseDown(object sender, MouseEventArgs ea)
		{
			if (ea.Button == MouseButtons.Left) {
				vistaDepressed = true;
				RedrawVista();
			}
		}
		void AllMouseLeave(object sender, EventArgs e)
		{
			// MouseLeave also fires when the cursor moves from this control onto a child panel.
			// Testing the cursor position keeps the highlight while it is still over the button.
			System.Drawing.Point p = this.PointToClient(Cursor.Position);
			if (!this.ClientRectangle.Contains(p)) {
				vistaDepressed = false;
				vistaHighlit = false;
				this.RedrawVista();
				this.Refresh();
				Application.DoEvents();
			}
		}
		void AllMouseEnter(object sender, EventArgs e)
		{
			if (!this.mappedParent) {
				this.MapParent();
			}
			
			if (!vistaHighlit) {
				vistaHighlit = true;
				RedrawVista();
			}
		}
		void MapParent()
		{
			mappedParent = true;
			MapParentStuff(this.FindForm());
		}
		/// <summary>
		/// Hooks MouseMove on the form, and on each control whose rectangle intersects this
		/// button's, descending only into those. It stops at this button, so its own children are
		/// not hooked.
		/// </summary>
		void MapParentStuff(Control c)
		{
			if (c == this)
				return;
			
			System.Drawing.Rectangle r1 = this.RectangleToScreen(c.Bounds);
			System.Drawing.Rectangle r2 = this.RectangleToScreen(this.Bounds);
			if (!(c is Form)) {
				if (!r1.IntersectsWith(r2))
					return;
			}
			
			System.Diagnostics.Debug.Write("Mapping Parent for " + this.Name + ", to control " + c.Name);
			c.MouseMove += this.Parent_MouseMove;
			foreach (Control a in c.Controls) {
				MapParentStuff(a);
			}
		}
		public void Parent_MouseMove(object sender, EventArgs e)
		{
			// Runs the leave logic, which clears the flags only if the cursor is outside the
			// button.
			if (vistaHighlit || vistaDepressed) {
				AllMouseLeave(sender, e);
			}
		}
		
		/// <summary>
		/// The text lives only in the label that covers the button.
		/// </summary>
		public override string Text {
			get { return labText.Text; }
			set { labText.Text = value; }
		}
		#endregion
		#region " Altering Drawing "
		public bool AlwaysTurnedOn {
			get { return alwaysTurnedOn; }
			set {
				alwaysTurnedOn = value;
				RedrawVista();
			}
		}
		public bool CanBeTurnedOn {
			get { return canBeTurnedOn; }
			set {
				canBeTurnedOn = value;
				RedrawVista();
			}
		}

		public bool CanBeTurnedOff {
			get { return canBeTurnedOff; }
			set {
				canBeTurnedOff = value;
				RedrawVista();
			}
		}
		
		/// <summary>
		/// Pressed takes precedence over turned-on or AlwaysTurnedOn for the inner images, with
		/// normal used otherwise. Borders are set separately by DrawBorders.
		/// </summary>
		void RedrawVista()
		{
			this.DrawBorders();
			
			if (vistaDepressed) {
				panInnerLeft.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innerleftdepressed2;
				panInnerMid.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innermiddepressed2;
				panInnerRight.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innerrightdepressed2;
			} else {
				if (vistaTurnedOn || alwaysTurnedOn) {
					panInnerLeft.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innerleftturned;
					panInnerMid.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innermidturned;
					panInnerRight.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innerrightturned;
				} else {
					panInnerLeft.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innerleftnormal;
					panInnerMid.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innermidnormal;
					panInnerRight.BackgroundImage = Syvetix.CheapVista.Properties.Resources.innerrightnormal;
				}
			}
			Application.DoEvents();
		}
		
		void DrawBorders()
		{
			// Highlighted or pressed wins here, then turned-on or AlwaysTurnedOn, then normal. A
			// highlighted button that is also on shows highlighted borders with turned-on inner
			// images.
			if (vistaHighlit || vistaDepressed) {
				panBottomBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.bottomborderhighlit4;
				panLeftBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.leftborderhighlit2;
				panRightBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.rightborderhighlit;
				panTopBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.topborderhighlit;
			} else if (vistaTurnedOn || alwaysTurnedOn) {
				panBottomBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.bottomborder;
				panLeftBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.leftborder;
				panRightBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.rightborder;
				panTopBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.topborder;
			} else {
				panBottomBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.bottombordernormal;
				panLeftBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.leftbordernormal;
				panRightBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.rightbordernormal;
				panTopBorder.BackgroundImage = Syvetix.CheapVista.Properties.Resources.topbordernormal;
			}
		}
		#endregion
		#region "component designer generated code"
		
		//Required by the Windows.Forms Designer
		private System.ComponentModel.IContainer components;
		
		//NOTE: The following procedure is required by the Windows.Forms Designer
		//It can be modified using the Windows.Forms Designer.
		//Do not modify it using the code editor.
		protected override void Dispose(bool disposing)
		{

			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);

		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SquareButton));
			this.panSelected = new System.Windows.Forms.Panel();
			this.panNoBorder = new System.Windows.Forms.Panel();
			this.panInnerMid = new System.Windows.Forms.Panel();
			this.labText = new System.Windows.Forms.Label();
			this.panInnerRight = new System.Windows.Forms.Panel();
			this.panInnerLeft = new System.Windows.Forms.Panel();
			this.panRightBorder = new System.Windows.Forms.Panel();
			this.panLeftBorder = new System.Windows.Forms.Panel();
			this.panTopBorder = new System.Windows.Forms.Panel();
			this.panBottomBorder = new System.Windows.Forms.Panel();
			this.panSelected.SuspendLayout();
			this.panNoBorder.SuspendLayout();
			this.panInnerMid.SuspendLayout();
			this.SuspendLayout();
			//
			//panSelected
			//
			this.panSelected.Controls.Add(this.panNoBorder);
			this.panSelected.Controls.Add(this.panRightBorder);
			this.panSelected.Controls.Add(this.panLeftBorder);
			this.panSelected.Controls.Add(this.panTopBorder);
			this.panSelected.Controls.Add(this.panBottomBorder);
			this.panSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panSelected.Location = new System.Drawing.Point(0, 0);
			this.panSelected.Name = "panSelected";
			this.panSelected.Size = new System.Drawing.Size(78, 30);
			this.panSelected.TabIndex = 0;
			//
			//panNoBorder
			//
			this.panNoBorder.Controls.Add(this.panInnerMid);
			this.panNoBorder.Controls.Add(this.panInnerRight);
			this.panNoBorder.Controls.Add(this.panInnerLeft);
			this.panNoBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panNoBorder.Location = new System.Drawing.Point(2, 3);
			this.panNoBorder.Name = "panNoBorder";
			this.panNoBorder.Size = new System.Drawing.Size(74, 24);
			this.panNoBorder.TabIndex = 4;
			//
			//panInnerMid
			//
			this.panInnerMid.BackgroundImage = (System.Drawing.Image)resources.GetObject("panInnerMid.BackgroundImage");
			this.panInnerMid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panInnerMid.Controls.Add(this.labText);
			this.panInnerMid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panInnerMid.Location = new System.Drawing.Point(12, 0);
			this.panInnerMid.Name = "panInnerMid";
			this.panInnerMid.Size = new System.Drawing.Size(50, 24);
			this.panInnerMid.TabIndex = 2;
			//
			//labText
			//
			this.labText.BackColor = System.Drawing.Color.Transparent;
			this.labText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labText.ForeColor = System.Drawing.Color.White;
			this.labText.Location = new System.Drawing.Point(0, 0);
			this.labText.Name = "labText";
			this.labText.Size = new System.Drawing.Size(50, 24);
			this.labText.TabIndex = 0;
			this.labText.Text = "HEY!";
			this.labText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//panInnerRight
			//
			this.panInnerRight.BackgroundImage = (System.Drawing.Image)resources.GetObject("panInnerRight.BackgroundImage");
			this.panInnerRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panInnerRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panInnerRight.Location = new System.Drawing.Point(62, 0);
			this.panInnerRight.Name = "panInnerRight";
			this.panInnerRight.Size = new System.Drawing.Size(12, 24);
			this.panInnerRight.TabIndex = 1;
			//
			//panInnerLeft
			//
			this.panInnerLeft.BackgroundImage = (System.Drawing.Image)resources.GetObject("panInnerLeft.BackgroundImage");
			this.panInnerLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panInnerLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panInnerLeft.Location = new System.Drawing.Point(0, 0);
			this.panInnerLeft.Name = "panInnerLeft";
			this.panInnerLeft.Size = new System.Drawing.Size(12, 24);
			this.panInnerLeft.TabIndex = 0;
			//
			//panRightBorder
			//
			this.panRightBorder.BackgroundImage = (System.Drawing.Image)resources.GetObject("panRightBorder.BackgroundImage");
			this.panRightBorder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panRightBorder.Dock = System.Windows.Forms.DockStyle.Right;
			this.panRightBorder.Location = new System.Drawing.Point(76, 3);
			this.panRightBorder.Name = "panRightBorder";
			this.panRightBorder.Size = new System.Drawing.Size(2, 24);
			this.panRightBorder.TabIndex = 3;
			//
			//panLeftBorder
			//
			this.panLeftBorder.BackgroundImage = (System.Drawing.Image)resources.GetObject("panLeftBorder.BackgroundImage");
			this.panLeftBorder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
			this.panLeftBorder.Location = new System.Drawing.Point(0, 3);
			this.panLeftBorder.Name = "panLeftBorder";
			this.panLeftBorder.Size = new System.Drawing.Size(2, 24);
			this.panLeftBorder.TabIndex = 2;
			//
			//panTopBorder
			//
			this.panTopBorder.BackgroundImage = (System.Drawing.Image)resources.GetObject("panTopBorder.BackgroundImage");
			this.panTopBorder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panTopBorder.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTopBorder.Location = new System.Drawing.Point(0, 0);
			this.panTopBorder.Name = "panTopBorder";
			this.panTopBorder.Size = new System.Drawing.Size(78, 3);
			this.panTopBorder.TabIndex = 0;
			//
			//panBottomBorder
			//
			this.panBottomBorder.BackgroundImage = (System.Drawing.Image)resources.GetObject("panBottomBorder.BackgroundImage");
			this.panBottomBorder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panBottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottomBorder.Location = new System.Drawing.Point(0, 27);
			this.panBottomBorder.Name = "panBottomBorder";
			this.panBottomBorder.Size = new System.Drawing.Size(78, 3);
			this.panBottomBorder.TabIndex = 1;
			//
			//SquareButton
			//
			this.Controls.Add(this.panSelected);
			this.Name = "SquareButton";
			this.Size = new System.Drawing.Size(78, 30);
			this.panSelected.ResumeLayout(false);
			this.panNoBorder.ResumeLayout(false);
			this.panInnerMid.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
