/*
 * Lays out the ordinary children left to right, then fills the space left over with Logo if it
 * fits, or else with SmallLogo. Logo and SmallLogo are themselves children of the panel, added and
 * removed whenever either property changes, and the layout code tells them apart by reference.
 * MeasureOverride records the tallest ordinary child in _maxHeight. ArrangeOverride then uses that
 * value for every slot, so it relies on a measure pass having run first.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ALMETO.Controls
{
    public class AlmetoToolBarPanel : Panel
    {
        /// <summary>
        /// Changing Logo swaps the element among the panel's children, and the AffectsMeasure
        /// option makes the panel lay out again.
        /// </summary>
        public static readonly DependencyProperty LogoProperty = DependencyProperty.Register("Logo", typeof(UIElement), 
            typeof(AlmetoToolBarPanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure 
                | FrameworkPropertyMetadataOptions.AffectsRender, OnLogoChanged));
        public static readonly DependencyProperty SmallLogoProperty = DependencyProperty.Register("SmallLogo", typeof(UIElement),
            typeof(AlmetoToolBarPanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure
                | FrameworkPropertyMetadataOptions.AffectsRender, OnSmallLogoChanged));

        /// <summary>
        /// Height of the tallest ordinary child from the last measure pass. It is used as the
        /// height of every arranged slot and of the panel itself.
        /// </summary>
        double _maxHeight;

        static void OnLogoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AlmetoToolBarPanel panel = (AlmetoToolBarPanel)d;

            // A null old or new value is skipped, so clearing the property only removes the
            // element, and setting it the first time only adds one.
            panel.RemoveOldAddNew(e.OldValue as UIElement, e.NewValue as UIElement);
        }
        public UIElement Logo
        {
            get { return (UIElement)GetValue(LogoProperty); }
            set { SetValue(LogoProperty, value); }
        }

        static void OnSmallLogoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AlmetoToolBarPanel panel = (AlmetoToolBarPanel)d;

            panel.RemoveOldAddNew(e.OldValue as UIElement, e.NewValue as UIElement);
        }
        public UIElement SmallLogo
        {
            get { return (UIElement)GetValue(SmallLogoProperty); }
            set { SetValue(SmallLogoProperty, value); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            _maxHeight = 0;
            double childrenWidth = 0;

            for (int i = 0; i < InternalChildren.Count; i++)
            {
                UIElement child = InternalChildren[i];

                // The logos are also in InternalChildren, so they are skipped here and get no
                // share of the measured width.
                if (!Object.ReferenceEquals(child, Logo) && !Object.ReferenceEquals(child, SmallLogo))
                {
                    // Each child is offered the full available size rather than the width still
                    // left, so the sum can exceed the available width.
                    child.Measure(availableSize);
                    childrenWidth += child.DesiredSize.Width;
                    _maxHeight = Math.Max(_maxHeight, child.DesiredSize.Height);
                }
            }

            // The logos are measured without limits, so their DesiredSize is their natural size,
            // which ArrangeOverride compares with the leftover width.
            Size infiniteMeasure = new Size(Double.PositiveInfinity, Double.PositiveInfinity);

            if (Logo != null)
                Logo.Measure(infiniteMeasure);

            if (SmallLogo != null)
                SmallLogo.Measure(infiniteMeasure);

            // The result is the summed width of the ordinary children, also when the available
            // width is unbounded. With children of 120 and 80, 200 is returned.
            availableSize.Width = childrenWidth;
            availableSize.Height = _maxHeight;

            return availableSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Point currentPoint = new Point();
            double remainingWidth = finalSize.Width;

            for (int i = 0; i < InternalChildren.Count; i++)
            {
                UIElement child = InternalChildren[i];

                if (!Object.ReferenceEquals(child, Logo) && !Object.ReferenceEquals(child, SmallLogo))
                {
                    // A child is clipped to whatever width remains. With a final width of 150 and
                    // children of 120 and 80, the second child gets 30 and nothing remains.
                    double width = Math.Min(remainingWidth, child.DesiredSize.Width);
                    Rect arrangeRect = new Rect(currentPoint, new Size(width, _maxHeight));

                    child.Arrange(arrangeRect);
                    currentPoint.X += width;
                    remainingWidth -= width;
                }
            }

            // Size logo and small logo
            if (Logo != null && (remainingWidth >= Logo.DesiredSize.Width))
            {
                // Logo takes all the remaining width, not just its desired width. With a width of
                // 300, children of 200 and a Logo of 60, Logo fits and is placed at x = 200 with a
                // width of 100, and SmallLogo is hidden.
                Logo.Arrange(new Rect(currentPoint, new Size(remainingWidth, _maxHeight)));
                Logo.Visibility = Visibility.Visible;

                if (SmallLogo != null)
                    SmallLogo.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Logo is collapsed whenever it is absent or too wide, and SmallLogo is then tried
                // in the same remaining space.
                if (Logo != null)
                    Logo.Visibility = Visibility.Collapsed;

                if (SmallLogo != null)
                {
                    // If even SmallLogo does not fit, both logos end up collapsed.
                    if (remainingWidth >= SmallLogo.DesiredSize.Width)
                    {
                        SmallLogo.Arrange(new Rect(currentPoint, new Size(remainingWidth, _maxHeight)));
                        SmallLogo.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        SmallLogo.Visibility = Visibility.Collapsed;
                    }
                }
            }

            // The width stays as given by the parent, and only the height is replaced by the
            // tallest child.
            finalSize.Height = _maxHeight;

            return finalSize;
        }

        /// <summary>
        /// Keeps the children collection in step with the two logo properties.
        /// </summary>
        void RemoveOldAddNew(UIElement oldElement, UIElement newElement)
        {
            if (oldElement != null)
                InternalChildren.Remove(oldElement);

            if (newElement != null)
                InternalChildren.Add(newElement);
        }
    }
}
