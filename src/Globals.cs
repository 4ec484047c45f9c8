/*
 * Defines a shared palette of named colors as public static fields, each built from a red, green
 * and blue triple.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Syvetix.CheapVista
{
    /// <summary>
    /// Every color is static, so it is read through the class name and one set of values is shared
    /// process-wide.
    /// </summary>
    public class Globals
    {
        public Globals()
        {

        }

        /// <summary>
        /// The three-argument FromArgb sets alpha to 255, so 228, 233, 240 is fully opaque.
        /// </summary>
        public static Color SecondaryLightPurple = Color.FromArgb(228, 233, 240); 
        public static Color StarburstLightBlue = Color.FromArgb(92, 185, 200); 
        public static Color StarburstDarkBlue = Color.FromArgb(23, 53, 159); 
        public static Color StarburstMediumBlue = Color.FromArgb(41, 130, 216); 
        public static Color ToolbarDarkBlack = Color.FromArgb(18, 18, 18);
        public static Color ToolbarTopGray = Color.FromArgb(86, 95, 120);
        public static Color ProgressBarBlue = Color.FromArgb(97, 121, 190);
        public static Color ProgressBarLightBlue = Color.FromArgb(62, 120, 213);
        public static Color MouseOverBlue = Color.FromArgb(92, 176, 215);        
        public static Color NotQuiteBlack = Color.FromArgb(11, 21, 38); 
        
    }
}
