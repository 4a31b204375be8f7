/*
 * Restricts text entry to digits and the characters . , € and % through the attached IsNumericOnly
 * property. On a TextBox the typing and pasting filters are hooked at once. On any other element
 * the behavior waits for Loaded and then hooks the first TextBox in that element's visual tree.
 * Typed text is blocked by marking PreviewTextInput handled, and pasted text is refused by
 * cancelling the paste command.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZugferdAddIn.UI.Core
{
    public static class TextBoxBehavior
    {
        public static readonly DependencyProperty IsNumericOnlyProperty =
            DependencyProperty.RegisterAttached(
                "IsNumericOnly",
                typeof(bool),
                typeof(TextBoxBehavior),
                new UIPropertyMetadata(false, OnIsNumericOnlyChanged));

        public static bool GetIsNumericOnly(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsNumericOnlyProperty);
        }

        public static void SetIsNumericOnly(DependencyObject obj, bool value)
        {
            obj.SetValue(IsNumericOnlyProperty, value);
        }

        private static void OnIsNumericOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool isEnabled = (bool)e.NewValue;

            // Första nivån: Direkt TextBox
            if (d is TextBox tb)
            {
                AttachOrDetach(tb, isEnabled);
            }
            // Andra nivån: Container (Grid/StackPanel)
            else if (d is FrameworkElement fe)
            {
                // Vi väntar tills elementet är laddat om det behövs DokPanel
                if (isEnabled)
                    fe.Loaded += Element_Loaded;
                else
                    fe.Loaded -= Element_Loaded;
            }
        }

        /// <summary>
        /// Runs on each Loaded of the container; the search waits until this point because the
        /// visual tree exists only once the element is loaded.
        /// </summary>
        private static void Element_Loaded(object sender, RoutedEventArgs e)
        {

            if (sender is FrameworkElement element)
            {
                // Sök efter den första TextBoxen i containern (t.ex. inuti Grid-Dock)
                TextBox? tb = FindVisualChild<TextBox>(element);
                // A container with no TextBox inside gets no filtering.
                if (tb != null)
                {
                  AttachOrDetach(tb, true);
                }

            }
        }

        private static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed characters before they reach the TextBox.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private static void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string text = (string)e.DataObject.GetData(typeof(string));
                // A string with even one disallowed character cancels the whole paste, and
                // clipboard data with no string form is always refused.
                if (!IsTextAllowed(text)) e.CancelCommand();
            }
            else e.CancelCommand();
        }

        /// <summary>
        /// Example: "1.250,00 €" passes, while "-5" or "1e3" fails on the "-" or the "e". An empty
        /// string has nothing to match, so it is allowed.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            // Accept ony numeral (0-9) and separators .,€%
            // Modify the regex as needed for more specific requirements
            return !Regex.IsMatch(text, @"[^0-9.,€%]");
        }

        private static void AttachOrDetach(TextBox textBox, bool attach)
        {
            if (attach)
            {
                textBox.PreviewTextInput += TextBox_PreviewTextInput;
                DataObject.AddPastingHandler(textBox, TextBoxPasting);
            }
            else
            {
                textBox.PreviewTextInput -= TextBox_PreviewTextInput;
                DataObject.RemovePastingHandler(textBox, TextBoxPasting);
            }
        }

        #region Helpers
        /// <summary>
        /// Depth-first search that tests each child before descending into it, so the first TextBox
        /// in tree order wins; returns null when there is none.
        /// </summary>
        private static T? FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typedChild) return typedChild;

                T? result = FindVisualChild<T>(child);
                if (result != null) return result;
            }
            return null;
        }

        #endregion Helpers
    }
}
