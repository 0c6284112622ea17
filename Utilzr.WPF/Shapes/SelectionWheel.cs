/*
 * Renders a vertical wheel of text rows with the selected item centred in a highlight box, and
 * changes the selection on mouse wheel turns and clicks. OnRender picks the RowsToDisplay items
 * around the index of Selected in Items. The click and wheel handlers step that index by one and
 * write the neighbouring item back through SetCurrentValue, which redraws through the shared
 * invalidation callback. GetLocationForPoint splits the area into above, inside and below the
 * highlight box, and both the click handler and the mouse move handler use it to raise the zone
 * events. Selection is tracked by value, so Items.IndexOf(Selected) is worked out again on every
 * step.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Utilizr.Extensions;
using Utilzr.WPF.Extension;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Colors = System.Windows.Media.Colors;
using DependencyObject = System.Windows.DependencyObject;
using DependencyProperty = System.Windows.DependencyProperty;
using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using FlowDirection = System.Windows.FlowDirection;
using FontStyle = System.Windows.FontStyle;
using FontWeight = System.Windows.FontWeight;
using FontWeights = System.Windows.FontWeights;
using FormattedText = System.Windows.Media.FormattedText;
using Geometry = System.Windows.Media.Geometry;
using MessageBox = System.Windows.MessageBox;
using Mouse = System.Windows.Input.Mouse;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using MouseWheelEventArgs = System.Windows.Input.MouseWheelEventArgs;
using Pen = System.Windows.Media.Pen;
using Point = System.Windows.Point;
using PropertyMetadata = System.Windows.PropertyMetadata;
using Rect = System.Windows.Rect;
using RectangleGeometry = System.Windows.Media.RectangleGeometry;
using Shape = System.Windows.Shapes.Shape;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using Typeface = System.Windows.Media.Typeface;

namespace Utilzr.WPF.Shapes
{
    /// <summary>
    /// An item selector styled like a scroll wheel, where the items scroll past a highlighted selection row as the mouse wheel turns.
    /// </summary>
    public class SelectionWheel<T> : Shape
    {
        /// <summary>
        /// Every property here shares InvalidateSelectionWheel, so any change re-measures and
        /// redraws.
        /// </summary>
        public static readonly DependencyProperty WheelHeightProperty = DependencyProperty.Register("WheelHeight", typeof(double), typeof(SelectionWheel<T>), new PropertyMetadata(180.0, InvalidateSelectionWheel));
        public static readonly DependencyProperty WheelWidthProperty = DependencyProperty.Register("WheelWidth", typeof(double), typeof(SelectionWheel<T>), new PropertyMetadata(80.0, InvalidateSelectionWheel));
        /// <summary>
        /// A double that divides WheelHeight into RowHeight, and is truncated to a whole row count
        /// when drawing.
        /// </summary>
        public static readonly DependencyProperty RowsToDisplayProperty = DependencyProperty.Register("RowsToDisplay", typeof(double), typeof(SelectionWheel<T>), new PropertyMetadata(5.0, InvalidateSelectionWheel));
        public static readonly DependencyProperty BackgroundBrushProperty = DependencyProperty.Register("BackgroundBrush", typeof(Brush), typeof(SelectionWheel<T>), new PropertyMetadata(new SolidColorBrush(Colors.White), InvalidateSelectionWheel));
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(SelectionWheel<T>), new PropertyMetadata(new SolidColorBrush(Colors.Black), InvalidateSelectionWheel));
        public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register("HighlightBrush", typeof(Brush), typeof(SelectionWheel<T>), new PropertyMetadata(new SolidColorBrush(Colors.LightGray), InvalidateSelectionWheel));
        /// <summary>
        /// Outline width in pixels; zero or less draws no outline on either rectangle.
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.Register("BorderThickness", typeof(int), typeof(SelectionWheel<T>), new PropertyMetadata(1, InvalidateSelectionWheel));
        public static readonly DependencyProperty ForegroundBrushProperty = DependencyProperty.Register("ForegroundBrush", typeof(Brush), typeof(SelectionWheel<T>), new PropertyMetadata(new SolidColorBrush(Colors.Black), InvalidateSelectionWheel));
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(SelectionWheel<T>), new PropertyMetadata(14.0, InvalidateSelectionWheel));

        /// <summary>
        /// The handlers call Items.IndexOf and Items.Count without a null check, so Items must stay
        /// non-null while the wheel is used.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(List<T>), typeof(SelectionWheel<T>), new PropertyMetadata(new List<T>(), InvalidateSelectionWheel));
        /// <summary>
        /// Matched against Items by value. A Selected that is not in the list, such as the
        /// default(T) start value, has index -1.
        /// </summary>
        public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register("Selected", typeof(T), typeof(SelectionWheel<T>), new PropertyMetadata(default(T), InvalidateSelectionWheel));
        /// <summary>
        /// Timestamp of the previous wheel event in milliseconds, used to drop events that come
        /// within 5 ms of it.
        /// </summary>
        private int _lastMouseWheelEventMs;

        /// <summary>
        /// Unknown covers points within the highlight band's height but outside its width, and
        /// points above 0 or below WheelHeight.
        /// </summary>
        public enum Location
        {
            Unknown,
            AboveSelectionBox,
            InSelectionBox,
            BelowSelectionBox
        }

        /// <summary>
        /// Raised on every qualifying mouse move, not only when the pointer enters a zone, so
        /// handlers can run many times in a row.
        /// </summary>
        public delegate void MouseMovementEvent();

        /// <summary>
        /// Carries the zone that was clicked, which can be Unknown.
        /// </summary>
        public delegate void MouseClickEvent(Location location);

        public event MouseMovementEvent MouseGone;
        public event MouseMovementEvent MouseOverAndAbove;
        public event MouseMovementEvent MouseOverAndInSelection;
        public event MouseMovementEvent MouseOverAndBelow;
        public event MouseClickEvent Click;

        /// <summary>
        /// Built from WheelWidth and WheelHeight rather than the arranged size, so those properties
        /// set the desired size. OnRender is overridden without calling the base, so this rectangle
        /// is never drawn.
        /// </summary>
        protected override Geometry DefiningGeometry => new RectangleGeometry(new Rect(0, 0, WheelWidth, WheelHeight));
        public double WheelHeight { get => (double)GetValue(WheelHeightProperty); set => SetValue(WheelHeightProperty, value); }
        public double WheelWidth { get => (double)GetValue(WheelWidthProperty); set => SetValue(WheelWidthProperty, value); }
        public double RowsToDisplay { get => (double)GetValue(RowsToDisplayProperty); set => SetValue(RowsToDisplayProperty, value); }
        public Brush BackgroundBrush { get => (Brush)GetValue(BackgroundBrushProperty); set => SetValue(BackgroundBrushProperty, value); }
        public Brush BorderBrush { get => (Brush)GetValue(BorderBrushProperty); set => SetValue(BorderBrushProperty, value); }
        public Brush HighlightBrush { get => (Brush)GetValue(HighlightBrushProperty); set => SetValue(HighlightBrushProperty, value); }
        public int BorderThickness { get => (int)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public Brush ForegroundBrush { get => (Brush)GetValue(ForegroundBrushProperty); set => SetValue(ForegroundBrushProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        public List<T> Items { get => (List<T>)GetValue(ItemsProperty); set => SetValue(ItemsProperty, value); }
        public T Selected { get => (T)GetValue(SelectedProperty); set => SetValue(SelectedProperty, value); }

        /// <summary>
        /// Adapter for property changes. A sender that is not a SelectionWheel&lt;T&gt; becomes
        /// null, and the overload then does nothing.
        /// </summary>
        private static void InvalidateSelectionWheel(DependencyObject d, DependencyPropertyChangedEventArgs e) => InvalidateSelectionWheel(d as SelectionWheel<T>);
        private static void InvalidateSelectionWheel(SelectionWheel<T> selectionWheel)
        {
            // WPF Doesn't seem to track changes to the underlying DP's effectively, so we have invalidate the visual of this control whenever a DP update occurs.
            selectionWheel?.InvalidateMeasure();
            selectionWheel?.InvalidateVisual();
        }

        public SelectionWheel()
        {
            MouseWheel += SelectionWheel_MouseWheel;
            MouseMove += SelectionWheel_MouseUpdate;
            MouseLeave += SelectionWheel_MouseUpdate;
            MouseLeftButtonUp += SelectionWheel_MouseLeftButtonUp;
            // Each wheel gets its own list; the metadata's default list would be shared by all.
            SetCurrentValue(ItemsProperty, new List<T>());

            // The callback only invalidates; OnRender then rebuilds every FormattedText with the
            // current GetDpi value.
            this.RegisterDpiChanged(() => InvalidateSelectionWheel(this));
        }

        /// <summary>
        /// Uses the name of the System.Drawing default font family, so text is drawn in that family
        /// with WPF's normal style and weight.
        /// </summary>
        private Typeface _textTypeFaceUnsafe = new Typeface(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name);
        /// <summary>
        /// Builds the typeface again if the field is ever null.
        /// </summary>
        private Typeface TextTypeFace => _textTypeFaceUnsafe ?? (_textTypeFaceUnsafe = new Typeface(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name));

        private void SelectionWheel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marked handled first, so the release does not bubble on to parent elements.
            e.Handled = true;
            var mousePoint = e.GetPosition(this);
            var location = GetLocationForPoint(mousePoint);
            // This is -1 when Selected is not in Items, and the step above or below starts from
            // there. SetCurrentValue below keeps any binding on Selected in place.
            var selectedIndex = Items.IndexOf(Selected);
            if (location == Location.AboveSelectionBox)
                selectedIndex--;
            else if (location == Location.BelowSelectionBox)
                selectedIndex++;
            // Clicking above steps back one item and below steps forward, wrapping at either end;
            // clicks in the box or outside the rows leave the index unchanged. An empty wheel has
            // nothing to select.
            if (Items.Count > 0)
                SetCurrentValue(SelectedProperty, Items[IListEx.WrappedIndex(Items, selectedIndex)]);

            // Raised after the selection update for every release, including Unknown clicks and
            // clicks on an empty wheel.
            OnClick(location);
        }

        /// <summary>
        /// Handles both MouseMove and MouseLeave. On leave IsMouseOver is false, so only MouseGone
        /// fires.
        /// </summary>
        private void SelectionWheel_MouseUpdate(object sender, MouseEventArgs e)
        {
            if (!this.IsMouseOver)
            {
                OnMouseGone();
                return;
            }

            // Read from Mouse rather than from the event args, so one handler serves both events.
            var mousePoint = Mouse.GetPosition(this);

            var loc = GetLocationForPoint(mousePoint);

            // Unknown raises nothing, so a pointer beside the highlight band gets no zone event.
            switch (loc)
            {
                case Location.AboveSelectionBox:
                    OnMouseOverAndAbove();
                    break;
                case Location.InSelectionBox:
                    OnMouseOverAndInSelection();
                    break;
                case Location.BelowSelectionBox:
                    OnMouseOverAndBelow();
                    break;
            }
        }

        /// <summary>
        /// The box test runs first, and Rect.Contains includes the edges, so a Y exactly on the
        /// box's top or bottom counts as inside. With defaults (height 180, 5 rows) the box spans Y
        /// 72 to 108: Y = 50 is above, Y = 72 is inside, Y = 150 is below and Y = 200 is Unknown.
        /// Only the box test checks X.
        /// </summary>
        private Location GetLocationForPoint(Point mousePoint)
        {
            if (HighlightBoxBounds.Contains(mousePoint))
                return Location.InSelectionBox;
            if (mousePoint.Y >= 0 && mousePoint.Y < HighlightBoxBounds.Top)
                return Location.AboveSelectionBox;
            if (mousePoint.Y > HighlightBoxBounds.Bottom && mousePoint.Y <= WheelHeight)
                return Location.BelowSelectionBox;
            return Location.Unknown;
        }

        private void SelectionWheel_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            HandleMouseWheel(e);
            e.Handled = true;
        }

        /// <summary>
        /// Public, so code outside the control can pass wheel events in directly.
        /// </summary>
        public void HandleMouseWheel(MouseWheelEventArgs e)
        {
            // Timestamp is in milliseconds, and any event within 5 ms of the previous one, handled
            // or dropped, is ignored. With events at 100, 103 and 110 ms after a quiet spell, the
            // one at 103 is dropped and the one at 110 is handled.
            if (e.Timestamp - _lastMouseWheelEventMs > 5)
            {
                // Each accepted event moves one item whatever its size, so a standard 120-unit
                // notch and a larger delta both step once.
                var index = Items.IndexOf(Selected);
                //we arbitrarilly decide that a delta of 10 is when we advance the selection by one spot (seems about right)
                if (e.Delta > 10)
                    index--;
                else if (e.Delta < -10)
                    index++;
                // Wheel up (positive delta) moves to the previous item, matching the list
                // scrolling down past the highlight; a delta between -10 and 10 reselects the same
                // item. An empty wheel has nothing to select.
                if (Items.Count > 0)
                    SetCurrentValue(SelectedProperty, Items[IListEx.WrappedIndex(Items, index)]);
            }
            // Updated for dropped events too, so a steady stream of events less than 5 ms apart
            // keeps being dropped.
            _lastMouseWheelEventMs = e.Timestamp;
        }

        /// <summary>
        /// 180 / 5 = 36 with the defaults.
        /// </summary>
        public double RowHeight => WheelHeight / RowsToDisplay;

        /// <summary>
        /// Full width, one row high and centred vertically; with defaults the top is 180 / 2 - 36 /
        /// 2 = 72.
        /// </summary>
        private Rect HighlightBoxBounds => new Rect(0, WheelHeight / 2 - RowHeight / 2, WheelWidth, RowHeight);

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            // One pen outlines both the background and the highlight box.
            var borderPen = BorderThickness > 0 ? new Pen(BorderBrush, BorderThickness) : null;

            //background
            drawingContext.DrawRectangle(BackgroundBrush, borderPen, new Rect(0, 0, WheelWidth, WheelHeight));

            //highlight box
            drawingContext.DrawRectangle(HighlightBrush, borderPen, HighlightBoxBounds);

            // Text is drawn only when there are three or more items, so a wheel with one or two
            // items shows just the background and highlight box.
            if (Items?.Count > 2)
            {
                // Truncated, so 5.5 rows draws 5 texts while RowHeight still divides by 5.5.
                var neededItems = (int)RowsToDisplay;
                var itemsForDisplay = new T[neededItems];
                // Row of the selected item: 5 / 2 = 2, which is the third row.
                var middleItem = neededItems / 2;
                // Row i shows the item at selectedIndex + i - middleItem. With 5 rows and the
                // selection at index 4 that is indices 2 to 6, and values outside the list go
                // through WrappedIndex.
                var selectedIndex = Items.IndexOf(Selected);

                //get the items that would be displayed in the wheel (in order of top to bottom)
                for (int i = 0; i < neededItems; i++)
                    itemsForDisplay[i] = Items[IListEx.WrappedIndex(Items, selectedIndex + ((i - middleItem)))];

                //draw each item (this excludes items at the edges (only draw the minimum we need)
                for (int i = 0; i < itemsForDisplay.Length; i++)
                {
                    var item = itemsForDisplay[i];
                    // The flow direction follows the current culture's reading direction.
                    var formattedText = new FormattedText(ItemDisplayFormat(item),
                        System.Globalization.CultureInfo.CurrentCulture,
                        System.Globalization.CultureInfo.CurrentCulture.TextInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight,
                        TextTypeFace,
                        FontSize,
                        ForegroundBrush,
                        this.GetDpi());

                    // Row centre. With defaults, row 2 lands at 36 * 2 + 18 = 90, the middle of
                    // the wheel and of the highlight box, when RowsToDisplay is a whole number.
                    var textLocation = new Point(WheelWidth / 2, RowHeight * i + RowHeight / 2);
                    // Moves back by half the text's width and height so the text is centred on the
                    // row centre.
                    textLocation.Offset(-formattedText.Width / 2, -formattedText.Height / 2);
                    drawingContext.DrawText(formattedText, textLocation);
                }
            }
        }

        /// <summary>
        /// Override to change a row's text. The default calls ToString on the item, so items must
        /// be non-null.
        /// </summary>
        protected virtual string ItemDisplayFormat(T item) => item.ToString();

        /// <summary>
        /// These raisers are virtual so that a subclass can act in place of, or before, the events.
        /// </summary>
        protected virtual void OnMouseGone() => MouseGone?.Invoke();

        protected virtual void OnMouseOverAndAbove() => MouseOverAndAbove?.Invoke();

        protected virtual void OnMouseOverAndInSelection() => MouseOverAndInSelection?.Invoke();

        protected virtual void OnMouseOverAndBelow() => MouseOverAndBelow?.Invoke();

        protected virtual void OnClick(Location location) => Click?.Invoke(location);
    }
}
