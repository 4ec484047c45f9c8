/*
 * Drives SquareButton through its protected mouse handlers and checks clicks, the turned-on state
 * shared by sibling buttons, replacement of an ordinary Button, and the colours of its inner
 * panels. TestButton exposes those handlers, and NewForm hosts controls on an unshown form with
 * the cursor parked away from them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Syvetix.CheapVista.Tests
{
	public class SquareButtonTests
	{
		class TestButton : SquareButton
		{
			public void MouseIn() { this.OnMouseEnter(EventArgs.Empty); }
			public void MouseOut() { this.OnMouseLeave(EventArgs.Empty); }
			/// <summary>
			/// Mouse-down is always at (5, 5), inside the button.
			/// </summary>
			public void Down(MouseButtons b) { this.OnMouseDown(new MouseEventArgs(b, 1, 5, 5, 0)); }
			public void Up(MouseButtons b, int x) { this.OnMouseUp(new MouseEventArgs(b, 1, x, 5, 0)); }
			/// <summary>
			/// A left press and release at x = 5, which counts as one click.
			/// </summary>
			public void Press() { this.Down(MouseButtons.Left); this.Up(MouseButtons.Left, 5); }
		}

		class TestForm : Form
		{
			public void MoveMouse(Point p) { this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
		}

		static TestForm NewForm(params Control[] controls)
		{
			TestForm f = new TestForm();
			f.StartPosition = FormStartPosition.Manual;
			f.Location = new Point(100, 100);
			f.Size = new Size(400, 200);
			for (int i = 0; i < controls.Length; i++) {
				// Controls are placed 90 pixels apart, at x = 10, 100, 190.
				controls[i].Location = new Point(10 + i * 90, 10);
				f.Controls.Add(controls[i]);
			}
			// CreateControl creates the window handles without showing the form.
			f.CreateControl();
			// The screen origin lies outside the form placed at (100, 100), so no button starts
			// under the cursor.
			Cursor.Position = new Point(0, 0);
			return f;
		}

		static Color Look(Control sb, string panel)
		{
			// Only pixel (0, 0) of the panel's background bitmap is read, so the whole panel is
			// judged by that one colour.
			Bitmap image = (Bitmap)sb.Controls.Find(panel, true)[0].BackgroundImage;
			return image.GetPixel(0, 0);
		}

		static void AssertLook(Control sb, Color inner, Color border)
		{
			Assert.Equal(inner.ToArgb(), Look(sb, "panInnerMid").ToArgb());
			Assert.Equal(inner.ToArgb(), Look(sb, "panInnerLeft").ToArgb());
			Assert.Equal(border.ToArgb(), Look(sb, "panTopBorder").ToArgb());
			Assert.Equal(border.ToArgb(), Look(sb, "panLeftBorder").ToArgb());
		}

		[Fact]
		public void LeftMouseUpInsideRaisesClick()
		{
			TestButton sb = new TestButton();
			NewForm(sb);
			int clicks = 0;
			sb.Click += delegate { clicks++; };

			sb.Up(MouseButtons.Right, 5);
			// Here x = Width + 5 is past the right edge, so this left release falls outside the
			// button.
			sb.Up(MouseButtons.Left, sb.Width + 5);
			Assert.Equal(0, clicks);

			sb.Up(MouseButtons.Left, 5);
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void TurningOneOnTurnsItsSiblingsOff()
		{
			TestButton a = new TestButton();
			TestButton b = new TestButton();
			NewForm(a, b);
			a.CanBeTurnedOn = true;
			b.CanBeTurnedOn = true;
			int turnedOn = 0;
			b.TurnedOn += delegate { turnedOn++; };

			a.Press();
			Assert.True(a.IsTurnedOn);
			b.Press();
			Assert.True(b.IsTurnedOn);
			Assert.False(a.IsTurnedOn);
			// The count is 1 because b's TurnedOn fires only on b's own press and not on a's.
			Assert.Equal(1, turnedOn);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void CanBeTurnedOffDecidesTheSecondClick(bool canBeTurnedOff)
		{
			TestButton sb = new TestButton();
			NewForm(sb);
			sb.CanBeTurnedOn = true;
			sb.CanBeTurnedOff = canBeTurnedOff;

			sb.Press();
			sb.Press();
			// Two presses end turned off only when CanBeTurnedOff is true, so IsTurnedOn ends as
			// its negation.
			Assert.Equal(!canBeTurnedOff, sb.IsTurnedOn);
		}

		[Fact]
		public void ReplacingTakesTheButtonsPlace()
		{
			Button b = new Button();
			b.Name = "butGo";
			b.Text = "Go";
			Form f = NewForm(b);
			b.Size = new Size(70, 25);

			// With false the Button stays in the form and nothing is added.
			new SquareButton(b, false);
			Assert.Same(b, f.Controls[0]);
			Assert.Single(f.Controls);

			SquareButton sb = new SquareButton(b, true);
			Assert.Same(sb, f.Controls[0]);
			Assert.Single(f.Controls);
			Assert.Equal("Go", sb.Text);
			// The replacement takes the old name with _Vista appended.
			Assert.Equal("butGo_Vista", sb.Name);
			Assert.Equal(b.Location, sb.Location);
			Assert.Equal(b.Size, sb.Size);
		}

		[Fact]
		public void EachStateHasItsLook()
		{
			TestButton sb = new TestButton();
			NewForm(sb);
			sb.AlwaysTurnedOn = false;
			AssertLook(sb, Globals.ToolbarTopGray, Globals.ToolbarTopGray);

			sb.MouseIn();
			AssertLook(sb, Globals.ToolbarTopGray, Globals.MouseOverBlue);
			sb.Down(MouseButtons.Left);
			AssertLook(sb, Globals.StarburstDarkBlue, Globals.MouseOverBlue);

			// With the real cursor still over the pressed button, a leave event keeps the pressed
			// look.
			Cursor.Position = sb.PointToScreen(new Point(5, 5));
			sb.MouseOut();
			AssertLook(sb, Globals.StarburstDarkBlue, Globals.MouseOverBlue);

			// Once the cursor is away, leave restores the idle look.
			Cursor.Position = new Point(0, 0);
			sb.MouseOut();
			AssertLook(sb, Globals.ToolbarTopGray, Globals.ToolbarTopGray);

			sb.IsTurnedOn = true;
			AssertLook(sb, Globals.StarburstMediumBlue, Globals.StarburstMediumBlue);
		}

		[Fact]
		public void MovingOverTheFormClearsTheHighlight()
		{
			TestButton sb = new TestButton();
			TestForm f = NewForm(sb);
			sb.AlwaysTurnedOn = false;

			sb.MouseIn();
			AssertLook(sb, Globals.ToolbarTopGray, Globals.MouseOverBlue);
			// A move over the form itself, away from the button, drops the hover border.
			f.MoveMouse(new Point(300, 150));
			AssertLook(sb, Globals.ToolbarTopGray, Globals.ToolbarTopGray);
		}
	}
}
