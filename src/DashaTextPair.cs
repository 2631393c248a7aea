/*
 * Nested in LeoDashaDisplay, DashaTextPair keeps two independent strings, a primary and a
 * secondary, each behind plain get and set methods. Both start null because the empty constructor
 * assigns nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolvoTix
{
    public sealed partial class LeoDashaDisplay
    {
        public sealed class DashaTextPair
        {
            string primaryText;
            string secondaryText;

            public string GetPrimaryText()
            {
                return primaryText;
            }

            public void SetPrimaryText(string value)
            {
                primaryText = value;
            }

            public string GetSecondaryText()
            {
                return secondaryText;
            }

            public void SetSecondaryText(string value)
            {
                secondaryText = value;
            }

            public DashaTextPair()
            {
            }
        }
    }
}
