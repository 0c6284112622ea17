/*
 * Draws a horizontal row of page dots as a WPF shape and turns a click into a page index that is
 * passed to a bound command. Each dot sits in a square cell SpacePerIndicator wide, laid out from
 * x = 0, and OnRender, DefiningGeometry and the click handler all use this same cell arithmetic.
 * Changing SelectedPageIndex records the previous index and builds two radius clocks, one
 * shrinking and one growing. OnRender hands those clocks to the drawing context so the highlight
 * moves from the old dot to the new one. Count and size changes re-measure and redraw, while brush
 * changes only redraw.
 */
using System;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Colors = System.Windows.Media.Colors;
using ComponentResourceKey = System.Windows.ComponentResourceKey;
using DependencyObject = System.Windows.DependencyObject;
using DependencyProperty = System.Windows.DependencyProperty;
using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using Duration = System.Windows.Duration;
using Ellipse = System.Windows.Shapes.Ellipse;
using EllipseGeometry = System.Windows.Media.EllipseGeometry;
using Geometry = System.Windows.Media.Geometry;
using ICommand = System.Windows.Input.ICommand;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;
using Pen = System.Windows.Media.Pen;
using Point = System.Windows.Point;
using PropertyMetadata = System.Windows.PropertyMetadata;
using Rect = System.Windows.Rect;
using Shape = System.Windows.Shapes.Shape;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using UIPropertyMetadata = System.Windows.UIPropertyMetadata;

namespace Utilzr.WPF.Shapes
{
    public class PageIndicator : Shape
    {
        /// <summary>
        /// Fill for the invisible hit-test discs and for the highlight stroke, so the gaps around
        /// each dot still receive mouse events.
        /// </summary>
        private readonly Brush _transparentBrush;
        /// <summary>
        /// Receives the clicked page index, an int from 0 to PageCount - 1, as both the CanExecute
        /// and the Execute parameter.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(PageIndicator), new PropertyMetadata(null));
        public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(PageIndicator), new PropertyMetadata(1, UpdateIndicatorAndLayout));
        /// <summary>
        /// Only this property uses UpdateIndicatorIndex, so only a selection change starts the
        /// shrink and grow animation.
        /// </summary>
        public static readonly DependencyProperty SelectedPageIndexProperty = DependencyProperty.Register("SelectedPageIndex", typeof(int), typeof(PageIndicator), new UIPropertyMetadata(0, UpdateIndicatorIndex));
        public static readonly DependencyProperty IndicatorSizeProperty = DependencyProperty.Register("IndicatorSize", typeof(int), typeof(PageIndicator), new PropertyMetadata(16, UpdateIndicatorAndLayout));
        public static readonly DependencyProperty IndicatorBorderSizeProperty = DependencyProperty.Register("IndicatorBorderSize", typeof(int), typeof(PageIndicator), new PropertyMetadata(0, UpdateIndicatorAndLayout));
        public static readonly DependencyProperty IndicatorPaddingProperty = DependencyProperty.Register("IndicatorPadding", typeof(int), typeof(PageIndicator), new PropertyMetadata(8, UpdateIndicatorAndLayout));
        public static readonly DependencyProperty IndicatorBackgroundProperty = DependencyProperty.Register("IndicatorBackground", typeof(Brush), typeof(PageIndicator), new PropertyMetadata(new SolidColorBrush(Colors.DarkGray), UpdateIndicator));
        public static readonly DependencyProperty IndicatorBorderBackgroundProperty = DependencyProperty.Register("IndicatorBorderBackground", typeof(Brush), typeof(PageIndicator), new PropertyMetadata(new SolidColorBrush(Colors.DarkGray), UpdateIndicator));
        public static readonly DependencyProperty IndicatorSelectedBackgroundProperty = DependencyProperty.Register("IndicatorSelectedBackground", typeof(Brush), typeof(PageIndicator), new PropertyMetadata(new SolidColorBrush(Colors.Gray), UpdateIndicator));
        /// <summary>
        /// Has no change callback; it is read when the selection changes and on each render, so a
        /// new value shows up on the next selection change or redraw.
        /// </summary>
        public static readonly DependencyProperty AnimationDurationMsProperty = DependencyProperty.Register("AnimationDurationMs", typeof(int), typeof(PageIndicator), new PropertyMetadata(300));

        /// <summary>
        /// Runs after SelectedPageIndex changes, so e.OldValue is the page losing the highlight.
        /// Both clocks share one duration: with the default 300 ms and size 16, the old dot's inner
        /// circle goes from radius 8 to 0 while the new one goes from 0 to 8. When
        /// AnimationDurationMs is zero or less no clocks are built, and the clock fields keep
        /// whatever they held before.
        /// </summary>
        protected static void UpdateIndicatorIndex(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var indicator = d as PageIndicator;
            if (indicator == null)
                return;
            // Kept so that OnRender can go on drawing the shrinking circle on the page that was
            // just left.
            indicator._lastSelectedIndex = (int)e.OldValue;
            if (indicator.AnimationDurationMs > 0)
            {
                var duration = new Duration(TimeSpan.FromMilliseconds(indicator.AnimationDurationMs));
                var reduceRadius = new System.Windows.Media.Animation.DoubleAnimation(indicator.IndicatorRadius, 0, duration);
                // CreateClock starts the clock. Because OnRender passes these clocks into
                // DrawEllipse, the recorded drawing animates by itself without further OnRender
                // calls.
                indicator._reduceAnimationClock = reduceRadius.CreateClock();
                var increaseRadius = new System.Windows.Media.Animation.DoubleAnimation(0, indicator.IndicatorRadius, duration);
                indicator._increaseAnimationClock = increaseRadius.CreateClock();
            }
            indicator.InvalidateMeasure();
            indicator.InvalidateVisual();
        }

        /// <summary>
        /// Shared by the count and size properties, which change both the desired size from
        /// DefiningGeometry and every dot position.
        /// </summary>
        protected static void UpdateIndicatorAndLayout(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is PageIndicator indicator))
                return;
            indicator.InvalidateMeasure();
            indicator.InvalidateVisual();
        }

        /// <summary>
        /// Brush changes leave positions alone, so only a redraw is requested.
        /// </summary>
        protected static void UpdateIndicator(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as PageIndicator)?.InvalidateVisual();
        }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public int PageCount { get => (int)GetValue(PageCountProperty); set => SetValue(PageCountProperty, value); }
        public int SelectedPageIndex { get => (int)GetValue(SelectedPageIndexProperty); set => SetValue(SelectedPageIndexProperty, value); }
        public int IndicatorSize { get => (int)GetValue(IndicatorSizeProperty); set => SetValue(IndicatorSizeProperty, value); }
        public int IndicatorBorderSize { get => (int)GetValue(IndicatorBorderSizeProperty); set => SetValue(IndicatorBorderSizeProperty, value); }
        public int IndicatorPadding { get => (int)GetValue(IndicatorPaddingProperty); set => SetValue(IndicatorPaddingProperty, value); }
        public Brush IndicatorBackground { get => (Brush)GetValue(IndicatorBackgroundProperty); set => SetValue(IndicatorBackgroundProperty, value); }
        public Brush IndicatorBorderBackground { get => (Brush)GetValue(IndicatorBorderBackgroundProperty); set => SetValue(IndicatorBorderBackgroundProperty, value); }
        public Brush IndicatorSelectedBackground { get => (Brush)GetValue(IndicatorSelectedBackgroundProperty); set => SetValue(IndicatorSelectedBackgroundProperty, value); }
        public int AnimationDurationMs { get => (int)GetValue(AnimationDurationMsProperty); set => SetValue(AnimationDurationMsProperty, value); }

        /// <summary>
        /// Half of IndicatorSize as a double, so 16 gives 8.0 and an odd size keeps its half pixel.
        /// </summary>
        protected double IndicatorRadius => IndicatorSize / 2.0;
        /// <summary>
        /// Width and height of one dot's cell. With the defaults this is 16 + 0 + 8 = 24, and the
        /// border is counted once.
        /// </summary>
        protected int SpacePerIndicator => IndicatorSize + IndicatorBorderSize + IndicatorPadding;
        /// <summary>
        /// Sets the measured size to PageCount cells wide and one cell high; 3 pages at default
        /// sizes give a 72 by 24 box. OnRender is overridden without calling the base, so this
        /// ellipse is never drawn and only its bounds matter.
        /// </summary>
        protected override Geometry DefiningGeometry => new EllipseGeometry(new Rect(new System.Windows.Size(SpacePerIndicator * PageCount, SpacePerIndicator)));
        /// <summary>
        /// -1 matches no page, so no shrinking circle is drawn before the first selection change.
        /// </summary>
        private int _lastSelectedIndex = -1;
        /// <summary>
        /// Both clocks are replaced on every selection change that has a positive duration. The
        /// reduce clock drives the page just left and the increase clock drives the new page.
        /// </summary>
        private System.Windows.Media.Animation.AnimationClock _reduceAnimationClock;
        private System.Windows.Media.Animation.AnimationClock _increaseAnimationClock;

        public PageIndicator()
        {
            MouseLeftButtonUp += PageIndicator_MouseLeftButtonUp;
            _transparentBrush = new SolidColorBrush(Colors.Transparent);
        }

        private void PageIndicator_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Command == null)
                return;
            var mousePoint = e.GetPosition(this);
            // X is truncated to an int and then divided by the cell width; X = 50 with 24-pixel
            // cells gives page 2.
            int clickedAt = (int)mousePoint.X / SpacePerIndicator;
            // Drops clicks past the last cell. With defaults the last hit-test disc reaches x =
            // 76, and X = 74 gives 74 / 24 = 3, which is not below a PageCount of 3.
            if (clickedAt < 0 || clickedAt >= PageCount)
                return;
            if (Command?.CanExecute(clickedAt) ?? false)
                Command?.Execute(clickedAt);
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            // A border size of zero gives no pen, so the main circles are drawn without an
            // outline.
            var borderPen = IndicatorBorderSize > 0 ? new Pen(IndicatorBorderBackground, IndicatorBorderSize) : null;

            // A transparent pen with the border's thickness, so the highlight circle adds nothing
            // visible over the dot's border.
            var selectedPen = new Pen(_transparentBrush, IndicatorBorderSize);

            for (int i = 0; i < PageCount; i++)
            {
                // Cell centre; page 1 with 24-pixel cells is at (36, 12).
                var center = new Point(i * SpacePerIndicator + SpacePerIndicator / 2.0, SpacePerIndicator / 2.0);
                // Padding is added to the radius, so with defaults each transparent disc has
                // radius 16 and reaches past its 12-pixel half cell into its neighbours. These
                // discs only widen the clickable area.
                var hitTestRadius = IndicatorRadius + IndicatorPadding;

                //background
                drawingContext.DrawEllipse(_transparentBrush, null, center, hitTestRadius, hitTestRadius);
                //main large circle
                drawingContext.DrawEllipse(IndicatorBackground, borderPen, center, IndicatorRadius, IndicatorRadius);

                // The highlight goes on the current page and, during a transition, on the page
                // just left.
                if (i == SelectedPageIndex || i == _lastSelectedIndex)
                {
                    // With animation off, the page just left is skipped and shows only its plain
                    // circle. The current page is always drawn. Once the reduce clock ends it
                    // holds radius 0, so the old page's circle stays in the drawing but cannot be
                    // seen.
                    if (i != _lastSelectedIndex || AnimationDurationMs >= 1)
                    {
                        //  animation clock indicates if its becoming smaller or larger
                        var animationClock = i == SelectedPageIndex ? _increaseAnimationClock : _reduceAnimationClock;

                        //inner highlight circle
                        drawingContext.DrawEllipse(IndicatorSelectedBackground, selectedPen, center, null, IndicatorRadius, animationClock, IndicatorRadius, animationClock);
                    }
                }
            }
        }
    }
}
