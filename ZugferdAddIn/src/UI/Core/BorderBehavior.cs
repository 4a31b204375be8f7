/*
 * Hides a Border when nothing inside it would show. Setting the attached HideIfEmpty to true on a
 * Border hooks its LayoutUpdated event, and each layout pass then walks the child tree to choose
 * between Visible and Collapsed. A subtree counts as showing only if it holds a visible element
 * that is not a TextBlock or Separator, found through panels or through content controls whose
 * content is itself an element.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZugferdAddIn.UI.Core
{
    public static class BorderBehavior
    {
        public static bool GetHideIfEmpty(DependencyObject obj) => (bool)obj.GetValue(HideIfEmptyProperty);
        public static void SetHideIfEmpty(DependencyObject obj, bool value) => obj.SetValue(HideIfEmptyProperty, value);

        public static readonly DependencyProperty HideIfEmptyProperty =
            DependencyProperty.RegisterAttached("HideIfEmpty", typeof(bool), typeof(BorderBehavior),
            new UIPropertyMetadata(false, OnHideIfEmptyChanged));

        /// <summary>
        /// Only a Border whose value turns true is hooked; false and targets that are not a Border
        /// do nothing.
        /// </summary>
        private static void OnHideIfEmptyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Border border && (bool)e.NewValue)
            {
                border.LayoutUpdated += (s, args) => UpdateBorderVisibility(border);
            }
        }

        private static void UpdateBorderVisibility(Border border)
        {
            // With no child, the border keeps whatever visibility it already has.
            if (border.Child == null) return;

            // Performance-sensitive LayoutUpdated
            var visibility = CheckVisibilityRecursive(border.Child) ? Visibility.Visible : Visibility.Collapsed;

            if (border.Visibility != visibility)
            {
                border.Visibility = visibility;
            }
        }

        /// <summary>
        /// Example: a StackPanel holding only a TextBlock and a Separator gives false, so the
        /// border collapses. Adding a visible Button whose content is the string "OK" still gives
        /// false, because that content is not a UIElement.
        /// </summary>
        private static bool CheckVisibilityRecursive(UIElement element)
        {
            if (element == null || element.Visibility != Visibility.Visible) 
                return false;

            // Exclude certain elements
            if (element is Separator || element is TextBlock)
            { 
                return false;
            }

            if (element is Panel panel)
            {
                foreach (UIElement child in panel.Children)
                {
                    if (CheckVisibilityRecursive(child))
                        return true;
                }
                return false;
            }

            // A content control counts only through its element content
            if (element is ContentControl cc)
            {
                return cc.Content is UIElement content && CheckVisibilityRecursive(content);
            }

            return true;
        }
    }
}
