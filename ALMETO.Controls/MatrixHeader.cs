using System.Windows.Controls;

namespace ALMETO.Controls
{
    /// <summary>
    /// The header cell of a row or a column of MatrixCells.
    /// </summary>
    public class MatrixHeader : ContentControl
    {
    }
}
