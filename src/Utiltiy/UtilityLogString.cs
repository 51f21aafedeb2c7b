/*
 * Formats WPF geometry values (a matrix, a rectangle and a point) as comma-separated text for log
 * lines, with each number given four decimals.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace IOLCfgTool.Utiltiy
{
    public class UtilityLogString
    {
        // 小数点以下 4桁
        static string LogFormat = "N4";

        /// <summary>
        /// Writes the six affine values in row order: M11, M12, M21, M22, then the X and Y offsets.
        /// </summary>
        public static string getLogString(Matrix inMatrix)
        {
            return String.Format("{0},{1},{2},{3},{4},{5}",
            inMatrix.M11.ToString(LogFormat),
            inMatrix.M12.ToString(LogFormat),
            inMatrix.M21.ToString(LogFormat),
            inMatrix.M22.ToString(LogFormat),
            inMatrix.OffsetX.ToString(LogFormat),
            inMatrix.OffsetY.ToString(LogFormat));
        }
        
        /// <summary>
        /// Writes the left-top and right-bottom corners, not the width and height.
        /// </summary>
        public static string getLogString(Rect inRect)
        {
            return String.Format("({0},{1}),({2},{3})",
            inRect.Left.ToString(LogFormat),
            inRect.Top.ToString(LogFormat),
            inRect.Right.ToString(LogFormat),
            inRect.Bottom.ToString(LogFormat));
        }

        public static string getLogString(Point inPoint)
        {
            return String.Format("({0},{1})",
            inPoint.X.ToString(LogFormat),
            inPoint.Y.ToString(LogFormat));
        }
    }
}
