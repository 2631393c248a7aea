/*
 * Nested in LeoDashaDisplay, DashaLabel holds a single label string behind a get and set method
 * pair, with no checks and no change notification.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolvoTix
{
    public sealed partial class LeoDashaDisplay
    {
        public sealed class DashaLabel
        {
            string labelText;
            public string GetLabelText()
            {
                return labelText;
            }
            public void SetLabelText(string value)
            {
                labelText = value;
            }
        }
    }
}
