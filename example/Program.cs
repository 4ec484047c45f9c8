/*
 * Opens a dark form with three SquareButtons in a row and one ordinary Button handed to the
 * SquareButton constructor, then writes every click and turn-on of all four to the console.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.CheapVista;

namespace CheapVistaExample
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "CheapVista";
			form.BackColor = Globals.NotQuiteBlack;
			form.ClientSize = new Size(360, 120);

			string[] names = { "One", "Two", "Three" };
			for (int i = 0; i < names.Length; i++) {
				SquareButton sb = new SquareButton();
				sb.Text = names[i];
				// Buttons sit 100 pixels apart, so their x values are 20, 120 and 220.
				sb.Location = new Point(20 + i * 100, 20);
				sb.AlwaysTurnedOn = false;
				sb.CanBeTurnedOn = true;
				// Only the third button (i == 2) may be turned off again by a later click.
				sb.CanBeTurnedOff = i == 2;
				Watch(sb);
				form.Controls.Add(sb);
			}

			Button button = new Button();
			button.Text = "Replaced";
			button.Name = "butReplaced";
			button.Location = new Point(20, 70);
			button.Size = new Size(100, 30);
			form.Controls.Add(button);
			Watch(new SquareButton(button, true));

			Application.Run(form);
		}

		static void Watch(SquareButton sb)
		{
			// Each handler captures its own sb parameter, so it prints the text of the button it
			// is attached to.
			sb.Click += delegate { Console.WriteLine("Click: " + sb.Text); };
			sb.TurnedOn += delegate { Console.WriteLine("TurnedOn: " + sb.Text); };
		}
	}
}
