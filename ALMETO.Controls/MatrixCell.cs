using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ALMETO.Controls
{
    /// <summary>
    /// A content cell that can be selected. It shares the selection event and property identities
    /// of Selector, so handlers written for Selector.Selected and Selector.Unselected also receive
    /// the cell's events.
    /// </summary>
    public class MatrixCell : ContentControl
    {
        /// <summary>
        /// AddOwner returns the same RoutedEvent as Selector.SelectedEvent, so this field and
        /// Selector.SelectedEvent identify one event.
        /// </summary>
        public static RoutedEvent SelectedEvent = System.Windows.Controls.Primitives.Selector.SelectedEvent.AddOwner(typeof(MatrixCell));
        public static readonly RoutedEvent UnselectedEvent = System.Windows.Controls.Primitives.Selector.UnselectedEvent.AddOwner(typeof(MatrixCell));
        /// <summary>
        /// This defaults to false for cells. The callback runs only when the value actually
        /// changes, so setting the same value again raises no event.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = System.Windows.Controls.Primitives.Selector.IsSelectedProperty.AddOwner(typeof(MatrixCell),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsSelectedChanged)));
        /// <summary>
        /// Indica a célula do cabeçalho de linha correspondente
        /// </summary>
        public static readonly DependencyProperty RowHeaderProperty = DependencyProperty.Register("RowHeader", typeof(MatrixHeader), 
            typeof(MatrixCell), new PropertyMetadata(null));
        /// <summary>
        /// Indica a célula do cabeçalho de coluna correspondente
        /// </summary>
        public static readonly DependencyProperty ColumnHeaderProperty = DependencyProperty.Register("ColumnHeader", typeof(MatrixHeader),
            typeof(MatrixCell), new PropertyMetadata(null));

        /// <summary>
        /// Evento generado después de seleccionar la celda
        /// </summary>
        public event RoutedEventHandler Selected
        {
            add { base.AddHandler(MatrixCell.SelectedEvent, value); }
            remove { base.RemoveHandler(MatrixCell.SelectedEvent, value); }
        }

        /// <summary>
        /// Evento generado después de deseleccionar la celda
        /// </summary>
        public event RoutedEventHandler Unselected
        {
            add { base.AddHandler(MatrixCell.UnselectedEvent, value); }
            remove { base.RemoveHandler(MatrixCell.UnselectedEvent, value); }
        }

        /// <summary>
        /// Indica si la celda está o no seleccionada.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Called when IsSelected is changed on the target cell.
        /// </summary>
        static void OnIsSelectedChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            MatrixCell cell = (MatrixCell)target;
            // The event is raised on the cell and bubbles from there, so a parent can track
            // selection for all of its cells with one handler.
            RoutedEvent eventToRaise = (bool)e.NewValue ? Selector.SelectedEvent : Selector.UnselectedEvent;

            cell.RaiseEvent(new RoutedEventArgs(eventToRaise, cell));
        }

        /// <summary>
        /// Indica la celda del cabecera de linia correspondiente.
        /// Utilizado internamente.
        /// </summary>
        public MatrixHeader RowHeader
        {
            get { return (MatrixHeader)GetValue(RowHeaderProperty); }
            set { SetValue(RowHeaderProperty, value); }
        }

        /// <summary>
        /// Indica la celda del cabecera de columna correspondiente.
        /// Utilizado internamente.
        /// </summary>
        public MatrixHeader ColumnHeader
        {
            get { return (MatrixHeader)GetValue(ColumnHeaderProperty); }
            set { SetValue(ColumnHeaderProperty, value); }
        }

        static MatrixCell()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MatrixCell),
                new FrameworkPropertyMetadata(typeof(MatrixCell)));
        }

        /// <summary>
        /// Any point inside the bounding box of the cell's visuals counts as a hit, including
        /// transparent gaps between them. With no visual content the bounds are empty and nothing
        /// is hit.
        /// </summary>
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            Point hitPoint = hitTestParameters.HitPoint;

            Rect descendantBounds = VisualTreeHelper.GetDescendantBounds(this);

            return descendantBounds.Contains(hitPoint) ?
                    new PointHitTestResult(this, hitPoint) : null;
        }

        protected override GeometryHitTestResult HitTestCore(GeometryHitTestParameters hitTestParameters)
        {
            // Geometry hit tests use the same bounding rectangle, so area and point hits agree on
            // what belongs to the cell.
            Geometry myGeometry = new RectangleGeometry(VisualTreeHelper.GetDescendantBounds(this));

            return new GeometryHitTestResult(this, myGeometry.FillContainsWithDetail(hitTestParameters.HitGeometry));
        }
    }
}
