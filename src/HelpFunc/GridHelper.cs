/*
 * Provides an attached bool property, ShowBorder, that draws table lines on a WPF Grid. Setting it
 * to true hooks the grid's Loaded event. When the grid loads, a Border with right and bottom edges
 * is added over each existing child's cell span, then one Border with four edges spanning all rows
 * and columns. BorderBrush and BorderThickness are static and shared by every grid, and their
 * values are read when Loaded fires, not when the property is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace BrivaNix.HelpFunc
{
    public class GridHelper
    {
        public static SolidColorBrush BorderBrush
        {
            get { return _BorderBrush; }
            set { _BorderBrush = value; }
        }

        public static double BorderThickness
        {
            get { return _BorderThickness; }
            set { _BorderThickness = value; }
        }

        private static double _BorderThickness = 1;

        /// <summary>
        /// The default line colour is a mid grey given as a hex string.
        /// </summary>
        private static SolidColorBrush _BorderBrush =
          new BrushConverter().ConvertFrom("#7d7d7d") as SolidColorBrush;

        public static readonly DependencyProperty ShowBorderProperty =
            DependencyProperty.RegisterAttached
            (
                "ShowBorder",
                typeof(bool),
                typeof(GridHelper),
                new PropertyMetadata(new PropertyChangedCallback(OnShowBorderChanged))
            );

        public static bool GetShowBorder(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowBorderProperty);
        }

        public static void SetShowBorder(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowBorderProperty, value);
        }

        private static void OnShowBorderChanged(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            // Only Grid targets are handled; on any other element grid is null and the event
            // hookup below throws.
            Grid grid = d as Grid;
            if ((bool)e.OldValue)
            {
                grid.Loaded -= (s, arg) =>
                {
                    return;
                };
            }
            if ((bool)e.NewValue)
            {
                grid.Loaded += (s, arg) =>
                {
                    int rowCount = grid.RowDefinitions.Count;
                    int colCount = grid.ColumnDefinitions.Count;
                    UIElementCollection col = grid.Children;
                    // The child count is taken once before the loop, so the borders added inside
                    // it are not themselves visited; with 4 children the loop adds exactly 4
                    // borders.
                    int len = col.Count;
                    for (int i = 0; i < len; i++)
                    {
                        FrameworkElement ui = col[i] as FrameworkElement;
                        Border border = new Border();
                        border.BorderBrush = BorderBrush;
                        // Each cell gets only right and bottom edges, so neighbouring cells never
                        // stack two lines. The outer border added after the loop supplies the top
                        // and left edges.
                        border.BorderThickness =
                            new Thickness(0, 0, BorderThickness, BorderThickness);
                        int row = Grid.GetRow(ui);
                        int column = Grid.GetColumn(ui);
                        int rowspan = Grid.GetRowSpan(ui);
                        int columnspan = Grid.GetColumnSpan(ui);
                        Grid.SetRow(border, row);
                        Grid.SetColumn(border, column);
                        Grid.SetRowSpan(border, rowspan);
                        Grid.SetColumnSpan(border, columnspan);
                        grid.Children.Add(border);
                    }
                    Border d_border = new Border();
                    d_border.BorderBrush = BorderBrush;
                    d_border.BorderThickness =
                        new Thickness(BorderThickness, BorderThickness, BorderThickness, BorderThickness);
                    d_border.SetValue(Grid.ColumnProperty, 0);
                    d_border.SetValue(Grid.RowProperty, 0);
                    // Starting at cell 0,0 and spanning every definition makes this border outline
                    // the whole grid.
                    d_border.SetValue(Grid.ColumnSpanProperty, grid.ColumnDefinitions.Count);
                    d_border.SetValue(Grid.RowSpanProperty, grid.RowDefinitions.Count);
                    // The tag marks this outer border as a generated element.
                    d_border.Tag = "autoBorder";
                    grid.Children.Add(d_border);
                };
            }
        }
    }
}
