/*
 * Holds the settings of a pixel wait: a comparison mode, a coordinate-relativity choice and a list
 * of pixels. Each pixel keeps its X, Y and colour as text. Load rebuilds Pixels from
 * comma-separated X, Y and colour parameters, and Save writes them back in the same order.
 * RGetPixels turns the text into numbers only when the wait runs. Colours are loaded, saved and
 * parsed only when Comparison is not Changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BelveNex.Resources.Plugins.Core;
using BelveNex.Utilities.UI.Binding;

namespace BelveNex.Plugins.Core.Binders
{
    public class PixelBinder : GenericBinder
    {
        #region Constants
        private const string PAction = "WAITMODE";
        private const string PX = "XPOS";
        private const string PY = "YPOS";
        private const string PColor = "COLOR";
        private const string PRelative = "RELATIVE";
        #endregion
        #region Properties

        /// <summary>
        /// Backing field for Comparison; in Changes mode no colour is read, saved or parsed for any
        /// pixel.
        /// </summary>
        private PixelComparison _Comparison;
        public PixelComparison Comparison
        {
            get { return _Comparison; }
            set { _Comparison = value; RaisePropertyChanged(nameof(Comparison)); }
        }
        /// <summary>
        /// The setter is private and only the constructor assigns it, so Load clears and refills
        /// this same collection instead of replacing it.
        /// </summary>
        public ObservableCollection<PixelBinding> Pixels
        {
            get;
            private set;
        }

        private PixelCoordinateRelativity _Relativity;
        public PixelCoordinateRelativity Relativity
        {
            get { return _Relativity; }
            set { _Relativity = value; RaisePropertyChanged(nameof(Relativity)); }
        }

        #endregion
        #region Constructors
        public PixelBinder()
        {
            this.Pixels = new ObservableCollection<PixelBinding>();
        }
        #endregion
        #region Runtime Members


        /// <summary>
        /// Numeric form of one pixel, built by PixelToRuntime; Color stays 0 in Changes mode.
        /// </summary>
        public class RuntimePixel
        {
            public int X;
            public int Y;
            public uint Color;
        }

        /// <summary>
        /// Converts every binding in list order; the first entry that fails to parse throws, and no
        /// partial list is returned.
        /// </summary>
        public List<RuntimePixel> RGetPixels()
        {
            var pixels = new List<RuntimePixel>();

            foreach (var pixel in Pixels)
                pixels.Add(PixelToRuntime(pixel));

            return pixels;
        }

        /// <summary>
        /// Parses X and Y as int and, unless Comparison is Changes, Color as uint; a null or
        /// non-numeric value throws ActivityException carrying the bad text. For example X "12", Y
        /// "-3", Color "255" gives (12, -3, 255).
        /// </summary>
        private RuntimePixel PixelToRuntime(PixelBinding pb)
        {
            int x, y;
            uint z = 0;

            if (pb.X == null || !int.TryParse(pb.X, out x))
                throw new ActivityException(PixelError.ConversionError, R.ErrorInvalidCoordinate_f, pb.X);

            if (pb.Y == null || !int.TryParse(pb.Y, out y))
                throw new ActivityException(PixelError.ConversionError, R.ErrorInvalidCoordinate_f, pb.Y);

            if (Comparison != PixelComparison.Changes)
            {
                if (pb.Color == null || !uint.TryParse(pb.Color, out z))
                    throw new ActivityException(PixelError.ConversionError, R.ErrorInvalidColor_f, pb.Color);
            }

            return new RuntimePixel() { X = x, Y = y, Color = z };
        }

        #endregion

        public class PixelBinding
        {
            #region X
            public string X { get; set; }
            #endregion
            #region Y
            public string Y { get; set; }
            #endregion
            #region Color

            public string Color { get; set; }

            /// <summary>
            /// Display form of Color for binding in the editor.
            /// </summary>
            public string HtmlColor => GetHtmlRepresentation();

            public string GetHtmlRepresentation()
            {
                // A null or non-numeric colour is returned exactly as typed.
                if (Color == null || !uint.TryParse(Color, out uint value)) return Color;

                return GetHtmlRepresentation(value);
            }

            /// <summary>
            /// Formats as uppercase hex padded to at least six digits: 255 gives "#0000FF" and
            /// 16711680 gives "#FF0000".
            /// </summary>
            public static string GetHtmlRepresentation(uint color)
            {
                return $"#{color:X6}";
            }
            #endregion

        }
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            this.Comparison = p.GetEnum<PixelComparison>(PAction, false);

            // Clearing first keeps pixels from an earlier load from mixing with the new ones.
            this.Pixels.Clear();

            var xstr = p.GetString(PX, "");
            var ystr = p.GetString(PY, "");
            // Both lists must be non-blank; if either is missing, Pixels stays empty and the
            // colour loop below has nothing to fill.
            if (!string.IsNullOrWhiteSpace(xstr) && !string.IsNullOrWhiteSpace(ystr))
            {
                var xs = xstr.SplitWithExpressions(',');
                var ys = ystr.SplitWithExpressions(',');

                // The longer list sets the count and the shorter leaves null gaps: X "10,20,30"
                // with Y "5,6" gives three pixels, the third with a null Y, which RGetPixels later
                // rejects.
                for (int i = 0, len = System.Math.Max(xs.Length, ys.Length); i < len; i++)
                {
                    var pb = new PixelBinding();
                    if (i < xs.Length) pb.X = xs[i];
                    if (i < ys.Length) pb.Y = ys[i];

                    this.Pixels.Add(pb);
                }
            }

            if (this.Comparison != PixelComparison.Changes)
            {
                var values = p.GetString(PColor, "").SplitWithExpressions(',');
                // Colours fill pixels from the start; extra colours are dropped, and pixels beyond
                // the colour list keep a null Color.
                for (int i = 0, len = System.Math.Min(this.Pixels.Count, values.Length); i < len; i++)
                    this.Pixels[i].Color = values[i];
            }

            // A true or absent flag maps to enum value 0, and false maps to 1.
            this.Relativity = (PixelCoordinateRelativity)(p.GetBoolean(PRelative, true) ? 0 : 1);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PAction, this.Comparison, false);

            // Each comma inside a value is doubled before joining, so "a,b" is written as "a,,b".
            // A missing X, Y or colour is written as an empty entry.
            p.Set(PX, string.Join(",", this.Pixels.Select(pb => pb.X?.Replace(",", ",,"))), true);
            p.Set(PY, string.Join(",", this.Pixels.Select(pb => pb.Y?.Replace(",", ",,"))), true);

            if (this.Comparison != PixelComparison.Changes)
                p.Set(PColor, string.Join(",", this.Pixels.Select(pb => pb.Color?.Replace(",", ",,"))), true);

            // Written as true only for ForegroundWindow; any other relativity is saved as false.
            p.Set(PRelative, this.Relativity == PixelCoordinateRelativity.ForegroundWindow, true);
        }
    }
}
