using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SolvoTix
{
    /// <summary>
    /// Writes fitted text into the running TextBlock of a report page. Each piece becomes an
    /// inline block of the page's width, so it starts on its own line with its own font, size,
    /// colour and line height; trailing line breaks are dropped, and an empty piece (a kept blank
    /// line) becomes a gap of half a line, as LeoPrint.FitTextLines counts it.
    /// </summary>
    internal static class TextLayout
    {
        /// <summary>
        /// Appends the part of source that the fitter accepted (fitted) and returns how many
        /// characters of source it covers.
        /// </summary>
        internal static int AppendFittedText(string fitted, string source, string fontName, int fontSize, double lineHeight, Color color, TextBlock target)
        {
            string text = fitted.TrimEnd('\r', '\n');
            TextBlock line = NewLine(text, fontName, fontSize, lineHeight, target);
            line.Foreground = new SolidColorBrush(color);
            line.Text = text;
            target.Inlines.Add(line);
            return Math.Min(text.Length, source.Length);
        }

        /// <summary>
        /// Appends text in the given font and colour, with every occurrence of the highlight
        /// strings in the highlight font and colour. Returns the number of characters written.
        /// </summary>
        internal static int PrintString(string text, string fontName, int fontSize, double lineHeight, string[] highlights, string highlightFontName, Color color, Color highlightColor, byte layoutMode, TextBlock target)
        {
            text = text.TrimEnd('\r', '\n');
            TextBlock line = NewLine(text, fontName, fontSize, lineHeight, target);
            line.Foreground = new SolidColorBrush(color);
            int start = 0;
            while (start < text.Length)
            {
                int found = -1, length = 0;
                foreach (string highlight in highlights)
                {
                    int at = string.IsNullOrEmpty(highlight) ? -1 : text.IndexOf(highlight, start, StringComparison.Ordinal);
                    if (at >= 0 && (found < 0 || at < found)) { found = at; length = highlight.Length; }
                }
                if (found < 0) { found = text.Length; }
                line.Inlines.Add(new Run(text.Substring(start, found - start)));
                if (length > 0)
                {
                    Run run = new Run(text.Substring(found, length));
                    run.FontFamily = new FontFamily(highlightFontName);
                    run.Foreground = new SolidColorBrush(highlightColor);
                    line.Inlines.Add(run);
                }
                start = found + length;
            }
            target.Inlines.Add(line);
            return text.Length;
        }

        /// <summary>
        /// Writes a whole prediction text into target in font at fontSize: the part of each
        /// "&lt;Bold&gt;…&lt;/Bold&gt;" in boldFont and headColor, the rest in bodyColor.
        /// </summary>
        internal static void AppendMarkedText(string text, FontFamily boldFont, int fontSize, FontFamily font, Color headColor, Color bodyColor, TextBlock target)
        {
            foreach (string part in text.Split(new string[] { "<Bold>" }, StringSplitOptions.None))
            {
                int end = part.IndexOf("</Bold>");
                if (end >= 0)
                {
                    Run head = new Run(part.Substring(0, end));
                    head.FontFamily = boldFont;
                    head.FontSize = fontSize;
                    head.FontWeight = FontWeights.Bold;
                    head.Foreground = new SolidColorBrush(headColor);
                    target.Inlines.Add(head);
                }
                Run body = new Run(part.Substring(end >= 0 ? end + 7 : 0));
                body.FontFamily = font;
                body.FontSize = fontSize;
                body.Foreground = new SolidColorBrush(bodyColor);
                target.Inlines.Add(body);
            }
        }

        private static TextBlock NewLine(string text, string fontName, int fontSize, double lineHeight, TextBlock target)
        {
            TextBlock line = new TextBlock();
            line.Width = target.Width;
            line.FontFamily = new FontFamily(fontName);
            line.TextWrapping = TextWrapping.Wrap;
            line.TextAlignment = target.TextAlignment;
            // A blank line is a gap of half a line, like the paragraph gaps of the pages.
            line.FontSize = text.Length > 0 ? fontSize : 6;
            line.LineHeight = text.Length > 0 ? lineHeight : lineHeight / 2;
            return line;
        }
    }
}
