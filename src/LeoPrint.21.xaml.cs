/*
 * Part of the LeoPrint control that turns a one-byte code into a WPF colour: 0 gives green, 1 red
 * and 2 blue.
 */
using System.Drawing;
using CityDB;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using LeoCalc;
using Microsoft.VisualBasic;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Color resolves to System.Windows.Media.Color through the alias above, not to the
        /// System.Drawing type.
        /// </summary>
        private Color MapCodeToColor(byte e)
        {
            switch (e)
            {
                case 0:
                    return Colors.Green;
                case 1:
                    return Colors.Red;
                case 2:
                    return Colors.Blue;
            }
            // Any other code, such as 3 or 255, also returns red, so it looks the same as code 1.
            return Colors.Red;
        }
    }
}
