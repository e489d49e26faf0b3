using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ALMETO.Controls
{
    /// <summary>
    /// Lays children out row by row in a grid. Each column is as wide as its widest child and each
    /// row as tall as its tallest child. The column count is cut down until the total width fits
    /// the available width.
    /// </summary>
    public class CustomUniformGrid : Panel
    {
        readonly List<double> _columnWidths = new List<double>();
        readonly List<double> _rowHeights = new List<double>();

        protected override Size MeasureOverride(Size availableSize)
        {
            _columnWidths.Clear();
            _rowHeights.Clear();

            // Every child is measured at the full available size first, so the DesiredSize values
            // read below are the children's natural sizes.
            var enumerator = InternalChildren.GetEnumerator();

            while (enumerator.MoveNext())
                (enumerator.Current as UIElement).Measure(availableSize);

            enumerator.Reset();

            // Determine initial column count along the X axis
            double cumulativeWidth = 0;

            // The first children, taken until their combined width reaches the available width,
            // fix the starting column count and widths; there is always at least one column. The
            // width is checked before moving on, so no child is skipped.
            while ((cumulativeWidth < availableSize.Width || _columnWidths.Count == 0) && enumerator.MoveNext())
            {
                var current = (enumerator.Current as UIElement).DesiredSize;
                cumulativeWidth += current.Width;
                _columnWidths.Add(current.Width);
            }

            // Determine if children are widther than initial columns
            int columnIndex = 0;

            // Widen each column to fit the widest child that falls in it. If the total no longer
            // fits, drop one column and recompute the widths up to this child. The child's index
            // in the new layout is what DecreaseColumnCount returns.
            while (enumerator.MoveNext())
            {
                UIElement child = enumerator.Current as UIElement;
                Size childSize = child.DesiredSize;

                if (childSize.Width > _columnWidths[columnIndex])
                {
                    // Adjust width and do more if needed
                    _columnWidths[columnIndex] = childSize.Width;

                    // One column is kept even when a single child is wider than the available width.
                    while (!IsWidthValid(availableSize) && _columnWidths.Count > 1)
                        columnIndex = DecreaseColumnCount(child, enumerator, childSize.Width);
                }

                // Bump column index and maybe wrap
                if (++columnIndex >= _columnWidths.Count)
                    columnIndex = 0;
            }

            // Calculate row height list
            enumerator.Reset();
            // Row heights are the tallest child in each run of _columnWidths.Count children.
            double currentHeight = 0;
            columnIndex = 0;

            while (enumerator.MoveNext())
            {
                Size childSize = (enumerator.Current as UIElement).DesiredSize;

                // Keep track of tallest child
                if (childSize.Height > currentHeight)
                    currentHeight = childSize.Height;

                // If wrap, add to row height list
                if (++columnIndex >= _columnWidths.Count)
                {
                    // With 5 children and 2 columns, this adds two full rows here. The last-row
                    // check below then adds a third row for the single leftover child.
                    _rowHeights.Add(currentHeight);
                    columnIndex = 0;
                    currentHeight = 0;
                }
            }

            // Add last row
            if (columnIndex != 0)
                _rowHeights.Add(currentHeight);

            // Measure children at the indivudual sizes
            int childIndex = 0;

            // Each child is measured again at its final cell size. The last row may have fewer
            // children than columns, hence the index check.
            foreach (var height in _rowHeights)
            {
                foreach (var width in _columnWidths)
                {
                    if (childIndex < InternalChildren.Count)
                        InternalChildren[childIndex++].Measure(new Size(width, height));
                }
            }

            // With no children both lists are empty and the panel asks for zero size.
            return new Size { Width = _columnWidths.Sum(), Height = _rowHeights.Sum() };
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // These lists hold the offset where each column and row starts. For example, widths 80
            // and 120 give column offsets 0 and 80.
            List<double> cumulativeColWidthList = new List<double>(_columnWidths.Count);
            List<double> cumulativeRowHeightList = new List<double>(_rowHeights.Count);

            double cumulativeWidth = 0;

            // Create list for cumulative widths
            foreach (var width in _columnWidths)
            {
                cumulativeColWidthList.Add(cumulativeWidth);
                cumulativeWidth += width;
            }

            // Create list for cumulative heights
            double cumulativeHeight = 0;

            foreach (var height in _rowHeights)
            {
                cumulativeRowHeightList.Add(cumulativeHeight);
                cumulativeHeight += height;
            }

            // Arrange each child
            int row = 0;
            int col = 0;

            // Children are placed in the same row-major order used in MeasureOverride. The lists
            // from the last measure pass must match the current child count.
            foreach (UIElement child in InternalChildren)
            {
                child.Arrange(new Rect(
                    cumulativeColWidthList[col],
                    cumulativeRowHeightList[row],
                    _columnWidths[col++],
                    _rowHeights[row]));

                // Wrap based on columnWidths
                if (col >= _columnWidths.Count)
                {
                    col = 0;
                    row++;
                }
            }

            // The full final size is reported even when the cells cover less of it.
            return finalSize;
        }

        /// <summary>
        /// Determine if sum of widths is less than available width
        /// </summary>
        private bool IsWidthValid(Size availableSize)
        {
            // Determine of sum of widths is less than available width
            return _columnWidths.Sum() < availableSize.Width;
        }

        /// <summary>
        /// Removes one column and recalculates the column widths up to the given child
        /// </summary>
        private int DecreaseColumnCount(UIElement child, IEnumerator enumerator, double childWidth)
        {
            // Reduce the number of columns
            int columns = _columnWidths.Count - 1;
            // The widths are zeroed and rebuilt from the children before this one, because each
            // column now takes a different set of children.
            _columnWidths.RemoveAt(columns);

            // Start column widths over
            for (int i = 0; i < columns; i ++)
                _columnWidths[i] = 0;

            // Re-measure column widths through current child
            enumerator.Reset();

            int newColumnIndex = 0;

            // This loop stops on the current child, so newColumnIndex ends up as that child's
            // column under the reduced count.
            while (enumerator.MoveNext() && enumerator.Current != child)
            {
                Size childSize = (enumerator.Current as UIElement).DesiredSize;

                if (childSize.Width > _columnWidths[newColumnIndex])
                    _columnWidths[newColumnIndex] = childSize.Width;

                if (++newColumnIndex == _columnWidths.Count)
                    newColumnIndex = 0;
            }

            // Give width of current child
            if (childWidth > _columnWidths[newColumnIndex])
                _columnWidths[newColumnIndex] = childWidth;
            
            return newColumnIndex;
        }
    }
}
