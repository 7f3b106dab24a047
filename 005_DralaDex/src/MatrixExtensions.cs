/*
 * Small generic helpers. One fills a one-dimensional array with a single value. A per-instance
 * registry stores callables under string keys and invokes them by key. One joins a list of strings
 * with a delimiter and optional quoting, and others copy a whole row or column between a
 * two-dimensional array and a one-dimensional one. Only the registry keeps state, in its own
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DralaDex
{

    #region ARRAY EXTENSTION
    public static class ArrayExt
    {
        /// <summary>
        /// ArrayExt: populates an array with a value 
        /// </summary>
        public static void Populate<T>(this T[] arr, T value)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = value;
            }
        }

    }
    #endregion

    #region STRINGS METHODS PROVIDER

    public class StringMethodProvider
    {
        /// <summary>
        /// Every registered callable is wrapped to take object[] and return object, so both
        /// Register overloads share this one dictionary; wrapped Actions return null.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> _dictionary = new Dictionary<string, Func<object[], object>>();

        public void Register<T>(string command, Func<object[], T> function)
        {
            // Dictionary.Add throws ArgumentException for a command name already registered, so
            // each name can be registered only once across both overloads.
            _dictionary.Add(command, args => function(args));
        }

        public void Register(string command, Action<object[]> function)
        {
            _dictionary.Add(command, args =>
            {
                function(args);
                return null;
            });
        }

        public T Intercept<T>(string command, params object[] args)
        {
            // An unregistered command throws KeyNotFoundException, and the cast fails at runtime
            // when the stored callable's result is not a T.
            return (T)_dictionary[command](args);
        }

        public void Intercept(string command, params object[] args)
        {
            _dictionary[command](args);
        }
    }

    #endregion

    #region STRINGS EXT

    public static class StringUtils
    {
        private static string DuplicateTicksForSql(this string s)
        {
            // Doubles each single quote, so O'Brien becomes O''Brien, the escaped form inside an
            // SQL string literal.
            return s.Replace("'", "''");
        }
        public static string ToDelimitedString(this List<string> list, string delimiter = ":", bool insertSpaces = false, string qualifier = "", bool duplicateTicksForSQL = false)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < list.Count; i++)
            {
                var s = duplicateTicksForSQL ? list[i].DuplicateTicksForSql() : list[i];
                // A non-empty qualifier wraps each item on both sides, so abc with qualifier "
                // becomes "abc".
                sb.Append(qualifier == string.Empty ? s : string.Format("{1}{0}{1}", s, qualifier));
                // The delimiter goes only between items: a, b, c with defaults gives a:b:c, or a:
                // b: c with insertSpaces; an empty list gives an empty string.
                if (i < list.Count - 1)
                {
                    sb.Append(delimiter);
                    if (insertSpaces)
                    {
                        sb.Append(' ');
                    }
                }
            }
            return sb.ToString();
        }

    }
    #endregion

    #region MATRIX EXTENSTION

    public static class MatrixExtensions
    {

        public static T[] GetRow<T>(this T[,] matrix, int row)
        {
            // The copy has one element per column of the matrix; a row index out of range throws
            // IndexOutOfRangeException.
            var columns = matrix.GetLength(1);
            var array = new T[columns];

            for (int i = 0; i < columns; ++i)
                array[i] = matrix[row, i];

            return array;
        }

        public static void SetRow<T>(this T[,] matrix, int row, T[] rowVector)
        {
            var columns = matrix.GetLength(1);
            // Reads one element per matrix column, so rowVector must be at least that long; any
            // extra elements are ignored.
            for (int i = 0; i < columns; ++i)
                matrix[row, i] = rowVector[i];
        }

        public static T[] GetCol<T>(this T[,] matrix, int col)
        {
            var rows = matrix.GetLength(0);
            var array = new T[rows];

            for (int i = 0; i < rows; ++i)
                array[i] = matrix[i, col];

            return array;
        }

        public static void SetCol<T>(this T[,] matrix, int col, T[] colVector)
        {
            var rows = matrix.GetLength(0);
            // Reads one element per matrix row, so colVector must be at least that long; any extra
            // elements are ignored.
            for (int i = 0; i < rows; ++i)
                matrix[i, col] = colVector[i];
        }

    }
    #endregion

}
