/*
 * Adds a Visible flag to a grid column. When the flag is false, Width and MinWidth are coerced to
 * 0, while the values set on the column are kept, so turning Visible back on restores them.
 */
using System.Windows;
using System.Windows.Controls;

namespace ALMETO.Controls
{
    public class ColumnDefinitionExtended : ColumnDefinition
    {
        public static DependencyProperty VisibleProperty;
        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        static ColumnDefinitionExtended()
        {
            VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(ColumnDefinitionExtended),
                new PropertyMetadata(true, OnVisibleChanged));

            // Replaces the Width default with one star and the MinWidth default with 0, and
            // attaches coercion callbacks that check Visible.
            ColumnDefinition.WidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
                new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceWidth));
            ColumnDefinition.MinWidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
                new FrameworkPropertyMetadata(0.00, null, CoerceMinWidth));
        }

        public static void SetVisible(DependencyObject obj, bool nVisible)
        {
            obj.SetValue(VisibleProperty, nVisible);
        }

        public static bool GetVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(VisibleProperty);
        }

        #region "Static Workers"
        /// <summary>
        /// Re-running coercion applies the new Visible value at once. Without it, the effective
        /// widths would not change until Width or MinWidth was set again.
        /// </summary>
        private static void OnVisibleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            obj.CoerceValue(ColumnDefinition.WidthProperty);
            obj.CoerceValue(ColumnDefinition.MinWidthProperty);
        }

        private static object CoerceWidth(DependencyObject obj, object nValue)
        {
            ColumnDefinitionExtended ext = (ColumnDefinitionExtended)obj;
            // With Width set to 2* and Visible false, the effective width is 0. When Visible
            // becomes true, this returns 2* unchanged.
            if (ext.Visible == false)
                return new GridLength(0);
            
            return nValue;
        }

        private static object CoerceMinWidth(DependencyObject obj, object nValue)
        {
            ColumnDefinitionExtended ext = (ColumnDefinitionExtended)obj;
            if (ext.Visible == false)
                return 0.00;

            return nValue;
        } 
        #endregion
    }
}
