/*
 * Models what a collage item shows and how it is drawn. A ValueItem holds either a list of text
 * blocks or an image, and each is a CollageValue that paints into the item's rectangle and reports
 * its CommonValue entries. Text blocks keep a template with "{Name:format}" placeholders.
 * Values.GetListValues turns these into typed CommonValue objects that record where each
 * placeholder sits, and TextOut splices each object's Formatted string back in at those spots.
 * Images come from an in-memory bitmap or a file, get PolygonValue shapes drawn onto a copy, and
 * are fitted by SizeMode. Values.ValueRefs is the shared catalog that decides which placeholder
 * names are recognised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using fCollage.Utils;

namespace fCollage.ValuesHelper
{
    /// <summary>
    /// Groups several text blocks for one item; all of them share the item's rectangle.
    /// </summary>
    public class CollageTextValueList : CollageValue
    {
        [TypeConverter(typeof(ListConverter<CollageTextValue>))]
        public System.Collections.Generic.List<CollageTextValue> TextValues { get; set; } = new System.Collections.Generic.List<CollageTextValue>();

        /// <summary>
        /// Flattens the placeholders of every block into one new list, block by block in list
        /// order; an empty list gives an empty result.
        /// </summary>
        public override System.Collections.Generic.List<CommonValue> GetValues()
        {
            return TextValues.SelectMany(x => x.GetValues()).ToList();
        }

        public override void Draw(System.Drawing.Graphics g, Core.CollageItem cItem, bool drawPolygonWarning)
        {
            // Blocks draw in list order into the same rectangle, so a later block paints over an
            // earlier one where they overlap.
            foreach (CollageTextValue textValue in TextValues)
                textValue.Draw(g, cItem, drawPolygonWarning);
        }

        public override string ToString()
        {
            return "Текст";
        }
    }

    /// <summary> TextValue
    /// </summary>
    public class CollageTextValue : CollageValue
    {
        /// <summary>
        /// The colour is written as a TextColor element through Helper.XmlColor rather than as a
        /// raw Color.
        /// </summary>
        [XmlElement("TextColor", typeof(Helper.XmlColor))]
        public System.Drawing.Color TextColor { get; set; } = System.Drawing.Color.Black;

        /// <summary>
        /// Holds the placeholders parsed from Text, in order of appearance. Location.X is the index
        /// of the opening brace and Location.Y the index just after the closing brace. FilledText
        /// relies on this order and on these positions matching the current text.
        /// </summary>
        [TypeConverter(typeof(ListConverter<CommonValue>))]
        public CommonValue[] TextValues { get; set; }

        private string _text;

        /// <summary>
        /// Setting a new template reparses its placeholders. A parsed placeholder with the same
        /// Name and Location as an existing one reuses the existing object, so a value already
        /// assigned to it survives and only its Format is refreshed. Anything moved or renamed
        /// becomes a fresh object with a default value. Example: changing "{Speed} km" to "{Speed}
        /// km/h" keeps Speed at (0,7) with its value, while adding one character before it shifts
        /// it to (1,8) and the old value is dropped.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public string Text
        {
            get { return _text; }
            set
            {
                // Assigning the same string leaves the placeholder objects untouched.
                if (_text == value) return;
                _text = value;
                if (TextValues == null || TextValues.Length == 0)
                {
                    // With no previous placeholders there is nothing to carry over, so the parsed
                    // array is taken as is.
                    TextValues = Values.GetListValues(_text);
                }
                else
                {
                    var newValues = new System.Collections.Generic.List<CommonValue>();
                    var list = Values.GetListValues(_text);
                    foreach (var commonValue in list)
                    {
                        // Point equality compares both X and Y, so two placeholders with the same
                        // name at different positions each keep their own object.
                        var oldTextValue = TextValues.FirstOrDefault(x => x.Name == commonValue.Name && x.Location.Equals(commonValue.Location));
                        if (oldTextValue != null)
                        {
                            oldTextValue.Format = commonValue.Format;
                            oldTextValue.Location = commonValue.Location;
                            newValues.Add(oldTextValue);
                        }
                        else
                        {
                            newValues.Add(commonValue);
                        }
                    }

                    // The rebuilt array follows the order of the new text, which FilledText needs;
                    // old objects without a match are dropped.
                    TextValues = newValues.ToArray();
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid. TextFont is XmlIgnore'd, so this string is what persists
        /// the font, converted both ways by FontSerializationHelper.
        /// </summary>
        [Browsable(false)]
        public string FontSerialize
        {
            get => Utils.FontSerializationHelper.ToString(TextFont);
            set => TextFont = Utils.FontSerializationHelper.FromString(value);
        }

        [XmlIgnore]
        public System.Drawing.Font TextFont { get; set; } = new System.Drawing.Font("Tahoma", 10);

        public System.Drawing.ContentAlignment TextAlign { get; set; } = System.Drawing.ContentAlignment.TopLeft;


        public bool WordWrap { get; set; }

        /// <summary>
        /// Insets applied to the item rectangle in Draw before the text is laid out.
        /// </summary>
        public System.Windows.Forms.Padding Margin { get; set; } = new System.Windows.Forms.Padding(0, 0, 0, 0);

        /// <summary>
        /// Recomputed on every read from the current placeholder values.
        /// </summary>
        public string TextOut => FilledText();

        /// <summary>
        /// Copies the literal text between placeholders and puts each placeholder's Formatted
        /// string in place of its brace span. Example: "V={Speed}!" with Speed at (2,9) holding 125
        /// and no format gives "V=" + "125" + "!" = "V=125!". Names that Values did not recognise
        /// are not in TextValues, so their braces stay in the output verbatim. With no placeholders
        /// the template is returned unchanged, null included.
        /// </summary>
        private string FilledText()
        {
            if (TextValues == null || TextValues.Length == 0) return _text;

            var sb = new System.Text.StringBuilder();
            //Вставка перед значением
            var tStart = 0;
            // Remembers the placeholder being processed so the error message can name it.
            CommonValue badCV = null;

            try
            {
                foreach (CommonValue cValue in TextValues)
                {
                    badCV = cValue;
                    sb.Append(_text.Substring(tStart, cValue.Location.X - tStart));
                    // The cursor moves past the closing brace, so the next literal segment starts
                    // after this placeholder.
                    tStart = cValue.Location.Y;
                    sb.Append(cValue.Formatted);
                }

                // Appends whatever follows the last placeholder.
                sb.Append(_text.Substring(tStart, _text.Length - tStart));
                return sb.ToString();
            }
            catch (Exception e)
            {
                // Any failure, such as Substring receiving a Location outside the current text, is
                // rethrown with the cursor, the failing placeholder, and the text and its length.
                throw new Exception($"f:[{tStart}], Location:{badCV?.Location}, cv:{badCV}\r\nLen:{_text.Length}, txt:{_text}\r\n{e}");
            }
        }

        /// <summary>
        /// Returns a new list holding the same placeholder objects; a null array gives an empty
        /// list.
        /// </summary>
        public override System.Collections.Generic.List<CommonValue> GetValues()
        {
            var values = new System.Collections.Generic.List<CommonValue>();
            if (TextValues != null) foreach (CommonValue commonValue in TextValues) values.Add(commonValue);
            return values;
        }

        /// <summary>
        /// Draws the filled-in text into the item rectangle, inset by Margin, using this block's
        /// font, colour, alignment and wrap setting.
        /// </summary>
        public override void Draw(Graphics g, Core.CollageItem cItem, bool drawPolygonWarning)
        {
            //качаем биты влево.  1, 2, 4 -->  0, 1, ?
            var align = (int)Math.Log((int)TextAlign, 2);

            StringFormatFlags sff = 0;
            // Without WordWrap the text stays on one line, and with EllipsisCharacter trimming any
            // overflow ends in an ellipsis.
            if (!WordWrap) sff |= StringFormatFlags.NoWrap;

            // The log turns the single ContentAlignment flag into a bit index from 0 to 10. Modulo
            // 4 then picks the horizontal Near/Center/Far and division by 4 the vertical one.
            // Example: MiddleRight is 64, log2 gives 6, so Alignment is 6 % 4 = 2 (Far) and
            // LineAlignment is 6 / 4 = 1 (Center). BottomLeft is 256, giving 8, so Near and Far.
            using var format = new StringFormat(sff)
            {
                Trimming = StringTrimming.EllipsisCharacter,
                Alignment = (StringAlignment)(align % 4),
                LineAlignment = (StringAlignment)(align / 4)
            };

            Text = Text;

            // Rectangle is a struct, so the margin adjustments below change only this copy, not
            // the item. Example: Rect (10,10,100,50) with a margin of 5 on every side becomes
            // (15,15,90,40).
            var rect = cItem.Rect;

            rect.X += Margin.Left;
            rect.Y += Margin.Top;
            rect.Width -= Margin.Right + Margin.Left;
            rect.Height -= Margin.Bottom + Margin.Top;

            using (var brush = new System.Drawing.SolidBrush(TextColor))
                g.DrawString(TextOut, TextFont, brush, rect, format);
        }

        public override string ToString()
        {
            // Shows font name and size when there is no text. Text over 33 characters is cut to 30
            // plus "...", so lengths 31 to 33 are shown whole.
            if (string.IsNullOrEmpty(Text))
                return $"{TextFont.Name}, {TextFont.Size:F2}";

            if (Text.Length > 33) return Text.Substring(0, 30) + "...";

            return Text;
        }
    }

    /// <summary>
    /// Image content of an item, plus polygon overlays drawn on top of it.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CollageImageValue : CollageValue
    {
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ImageValue Value { get; set; } = new ImageValue();

        public ImageSizeMode SizeMode { get; set; }

        /// <summary>
        /// Overlays are drawn onto a copy at the source image's own size before any scaling, so
        /// their points are in source image pixels, not collage coordinates.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public System.Collections.Generic.List<PolygonValue> PolygonsValue { get; set; } = new System.Collections.Generic.List<PolygonValue>();

        public override System.Collections.Generic.List<CommonValue> GetValues()
        {
            // The image value always comes first, followed by each polygon in order.
            var values = new System.Collections.Generic.List<CommonValue> { Value };
            values.AddRange(PolygonsValue.ToList());
            return values;
        }
        
        /// <summary>
        /// Prefers the in-memory Image over FileName and draws a black box with a red cross when
        /// neither yields a bitmap. Otherwise it overlays polygons on a copy and fits the result
        /// into the item by SizeMode. Bitmaps created here are disposed at the end; Value.Image
        /// never is.
        /// </summary>
        public override void Draw(Graphics g, Core.CollageItem cItem, bool drawPolygonWarning)
        {
            // Cleared first so the warning text covers only this draw.
            PolygonWarning = string.Empty;
            System.Drawing.Bitmap bmp = null;
            // Выбираем, откуда брать картину
            if (Value.Image != null)
                bmp = Value.Image;
            else if (System.IO.File.Exists(Value.FileName))
                bmp = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(Value.FileName);

            if (bmp == null)
            {
                g.FillRectangle(System.Drawing.Brushes.Black, cItem.Rect);
                g.DrawLine(System.Drawing.Pens.Red, cItem.Rect.Location, new System.Drawing.Point(cItem.Rect.Right, cItem.Rect.Bottom));
                g.DrawLine(System.Drawing.Pens.Red,
                           new System.Drawing.Point(cItem.Rect.Right, cItem.Rect.Top),
                           new System.Drawing.Point(cItem.Rect.Left, cItem.Rect.Bottom));
                return;
            }

            var bitmap = bmp;
            // Polygons go onto a copy so Value.Image itself is left unchanged.
            if (PolygonsValue.Count > 0)
            {
                bitmap = new System.Drawing.Bitmap(bmp.Width, bmp.Height);
                using (var g2 = Graphics.FromImage(bitmap))
                {
                    var rect = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    g2.DrawImage(bmp, rect);
                    DrawPolygons(g2, rect, cItem.RectNo, drawPolygonWarning);
                }
            }

            // Destination rectangle from Util.ImageRectangleFromSizeMode for this SizeMode; it can
            // differ in size from the item rectangle, which the ZoomStretched branch handles.
            var imageRect = Utils.Util.ImageRectangleFromSizeMode(bitmap, SizeMode, cItem.Rect);
            // The image is rendered at the destination size into bmp2, then only the part lying
            // inside the item rectangle is copied out. Example: an item at X 0 with width 100 and
            // a destination at X -50 with width 200 give a source slice starting at x 50 that is
            // 100 wide.
            if (SizeMode == ImageSizeMode.ZoomStretched)
            {
                var imgRect = imageRect;
                imgRect.X = 0;
                imgRect.Y = 0;
                using var bmp2 = new System.Drawing.Bitmap(imgRect.Width, imgRect.Height);
                using (var g2 = Graphics.FromImage(bmp2))
                {
                    g2.DrawImage(bitmap, imgRect);
                }

                // Only one axis is cropped: width is checked first, and height only when the
                // widths match.
                if (cItem.Rect.Width != imageRect.Width)
                {
                    imgRect.X = cItem.Rect.X - imageRect.X;
                    imgRect.Width = cItem.Rect.Width;
                }
                else if (cItem.Rect.Height != imageRect.Height)
                {
                    imgRect.Y = cItem.Rect.Y - imageRect.Y;
                    imgRect.Height = cItem.Rect.Height;
                }

                g.DrawImage(bmp2, cItem.Rect, imgRect, GraphicsUnit.Pixel);
            }
            else
                g.DrawImage(bitmap, imageRect);
            // Disposes the overlay copy, and the bitmap when it was loaded from file; Value.Image
            // is left alone.
            if (bitmap != bmp) bitmap.Dispose();
            if (bmp != Value.Image) bmp.Dispose();
        }

        /// <summary>
        /// Draws every polygon with antialiasing, clipped to rect, and records problems in
        /// PolygonWarning. Afterwards it restores the smoothing mode and resets the clip.
        /// </summary>
        private void DrawPolygons(Graphics g, System.Drawing.Rectangle rect, int cItemNo, bool drawPolygonWarning)
        {
            g.SetClip(rect);
            var old = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (var pv in PolygonsValue)
            {
                // Fewer than two points cannot form a line, so the polygon is skipped and reported
                // as "Empty" with the item number.
                if (pv.Points.Count < 2)
                {
                    PolygonWarning += $"R{cItemNo}: {pv.Name}-Empty; ";
                    continue;
                }

                using var pen = new System.Drawing.Pen(pv.Color, pv.Width);
                var points = pv.Points.Select(x => new System.Drawing.Point(x.X, x.Y)).ToArray();
                // A polygon with every point outside the image is still drawn, clipped away, but
                // is reported as "Out".
                if (points.All(x => !rect.Contains(x)))
                {
                    PolygonWarning += $"R{cItemNo}: {pv.Name}-Out; ";
                }

                // A path is an open polyline with a circle of radius Width around each vertex;
                // otherwise a closed polygon is drawn. Example: vertex (100,100) with Width 3 gets
                // an ellipse bounded by (97,97,6,6).
                if (pv.IsPath)
                {
                    g.DrawLines(pen, points);
                    foreach (var point in points)
                    {
                        var width = pv.Width;
                        var rtPoint = new System.Drawing.RectangleF(point.X - width, point.Y - width, width + width, width + width);
                        g.DrawEllipse(pen, rtPoint);
                    }
                }
                else
                {
                    g.DrawPolygon(pen, points);
                }
            }

            // The warnings are written in red, 5 pixels in from the top-left corner, with a font
            // chosen by Util.SizeRectFont for this rect and text. This happens only when the
            // caller asks for it.
            if (drawPolygonWarning && !string.IsNullOrEmpty(PolygonWarning))
            {
                using var font = Utils.Util.SizeRectFont(g, rect, PolygonWarning);
                var point = rect.Location;
                point.Offset(5, 5);
                g.DrawString(PolygonWarning, font, System.Drawing.Brushes.Red, point);
            }

            g.SmoothingMode = old;

            g.ResetClip();
        }

        public override string ToString()
        {
            return $"{Value}, {SizeMode}";
        }
    }

    /// <summary>
    /// Placeholder parsing, plus the shared catalog it relies on.
    /// </summary>
    public static class Values
    {
        /// <summary>
        /// Catalog of recognised placeholder names, each with a display title and a sample value.
        /// Parsing uses only an entry's Name and type, and the type decides which CommonValue
        /// subclass is created.
        /// </summary>
        public static System.Collections.Generic.List<CommonValue> ValueRefs { get; } = new System.Collections.Generic.List<CommonValue> {
            new StringValue("Text", "Текст", "Пример текста"),
            new NumberValue("Number", "Число", 7),
            new DateTimeValue("DateTime", "Дата/Время", new DateTime(2018, 7, 10, 20, 43, 15).AddMilliseconds(44)),
            new StringValue("LicensePlate", "Номер машины", "О866УЕ24"),
            new StringValue("PlateTemplate", "Шаблон", "rus_1993_civil_1_r2"),
            new StringValue("VideoChannel", "Канал", "channel#1"),
            new DateTimeValue("PassingTime", "Время", new DateTime(2018, 7, 10, 20, 43, 15).AddMilliseconds(44)),
            new DateTimeValue("OriginalPassingTime", "Время 2", new DateTime(2018, 7, 10, 20, 42, 15).AddMilliseconds(45)),
            new DateTimeValue("LocalPassingTime", "Локальное время", new DateTime(2018, 7, 10, 20, 41, 15).AddMilliseconds(46)),
            new StringValue("Direction", "Направление", "Встречное"),
            new StringValue("CameraDescription", "Описание камеры", "Камерв #1"),
            new StringValue("Comment", "Комментарий", "Комментарий"),
            new NumberValue("Speed", "Скорость", 125),
            new NumberValue("RadarSpeed", "Скорость по радару", 123),
            new NumberValue("Reliability", "Достоверность", 93),
            new StringValue("GPSCoordinates", "GPS координаты", "55.506744, 36.017204"),
            new StringValue("Location", "Место установки", "г. Можайск, пересечение ул. Московская с ул. Красных Партизан"),
            new StringValue("CertificateNumber", "Свидетельство о поверке", "СП 000000"),
            new DateTimeValue("CertificateExpDate", "Дата действия поверки", new DateTime(2038, 7, 10, 20, 40, 15).AddMilliseconds(47)),
            new StringValue("DeviceSerial", "Наименование устройства", "F140"),
            new NumberValue("AllowedSpeed", "Разрешённая скорость", 60),
            new NumberValue("SpeedForPedestrianCrossing", "Скорость для непропущения пешехода", 40),
            new NumberValue("StoppingDistance", "Длина остановочного пути", 24),
            new NumberValue("DistancePedestrianCrossing", "До пешеходного перехода", 15),
            new StringValue("DistanceForLimitedSpeed", "Лимит скорости остановочного пути", "59"),
            new PolygonValue("Line", "Линия", new System.Collections.Generic.List<System.Drawing.Point> { new System.Drawing.Point(100, 100), new System.Drawing.Point(200, 200) }),
            new PolygonValue("Triangle", "Треугольник", new System.Collections.Generic.List<System.Drawing.Point> { new System.Drawing.Point(100, 100), new System.Drawing.Point(200, 100), new System.Drawing.Point(150, 150) }),
            new PolygonValue("Rectangle", "Прямоугольник", new System.Collections.Generic.List<System.Drawing.Point> { new System.Drawing.Point(100, 100), new System.Drawing.Point(200, 100), new System.Drawing.Point(200, 200), new System.Drawing.Point(100, 200) }),
            new StringValue("JournalPhoto", "Фото из журнала", @"c:\temp\image.jpg")
        };

        public static System.Collections.Generic.List<CommonValue> SampleCommonValues { get; set; } = null;

        /// <summary>
        /// Scans the text once for brace pairs: '{' opens, characters accumulate until '}' closes,
        /// and a '}' outside a placeholder is plain text. A second '{' before the close becomes
        /// part of the name, and an unclosed '{' at the end is discarded. Example: "a{Speed:F1}b"
        /// has '{' at 1 and '}' at 10, so ProcessValue gets "Speed:F1" with Location (1,11).
        /// Unknown names come back null and are filtered out.
        /// </summary>
        public static CommonValue[] GetListValues(string text)
        {
            var values = new System.Collections.Generic.List<CommonValue>();
            var started = false;
            var valueName = string.Empty;
            var p = System.Drawing.Point.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (started)
                {
                    if ('}' == c)
                    {
                        p.Y = i + 1;

                        values.Add(ProcessValue(valueName, p));
                        valueName = string.Empty;
                        started = false;
                    }
                    else
                    {
                        valueName += c.ToString();
                    }
                }
                else
                {
                    if ('{' == c)
                    {
                        started = true;
                        p.X = i;
                    }
                }
            }

            return values.Where(x => x != null).ToArray();
        }

        /// <summary>
        /// Splits at the first colon, so a format may itself contain colons: "PassingTime:HH:mm"
        /// gives name "PassingTime" and format "HH:mm". Names missing from ValueRefs return null,
        /// and so do catalog entries of types without a case here, such as Polygon. New values have
        /// an empty title and a default value, and text and image values ignore the format.
        /// </summary>
        private static CommonValue ProcessValue(string value, System.Drawing.Point location)
        {
            string valueName, format;

            if (value.IndexOf(':') > -1)
            {
                valueName = value.Substring(0, value.IndexOf(':'));
                format = value.Substring(value.IndexOf(':') + 1);
            }
            else
            {
                valueName = value;
                format = string.Empty;
            }

            var commonValue = ValueRefs.FirstOrDefault(x => x.Name == valueName);

            if (commonValue != null)
            {
                switch (commonValue.ItemType)
                {
                    case CollageValueType.Text:
                        return new StringValue(commonValue.Name, "") {Location = location};
                    case CollageValueType.Number:
                        return new NumberValue(commonValue.Name, "") {Location = location, Format = format};
                    case CollageValueType.DateTime:
                        // A format shorter than two characters is dropped, so a one-letter format
                        // prints in the invariant default form instead.
                        return new DateTimeValue(commonValue.Name, "") {Location = location, Format = format.Length < 2 ? string.Empty : format} ;
                    case CollageValueType.Image:
                        return new ImageValue(commonValue.Name, "") {Location = location};
                }
            }

            return null;
        }


        /// <summary>
        /// Deep-copies an object by serialising it to XML in memory and reading it back, so only
        /// what XmlSerializer writes survives. XmlIgnore members such as ImageValue.NeedSerialize
        /// come back at their defaults, and an in-memory image is copied only when NeedSerialize
        /// was true. Errors are written to the console and rethrown.
        /// </summary>
        public static object CloneObject(object clone)
        {
            var xmls = new XmlSerializer(clone.GetType());
            using (var memoryStream = new System.IO.MemoryStream())
            {
                try
                {
                    xmls.Serialize(memoryStream, clone);
                    memoryStream.Position = 0;
                    using (var xmlRd = new System.Xml.XmlTextReader(memoryStream))
                    {
                        // With Normalization off, the reader does not normalise whitespace or
                        // attribute values in the serialised text.
                        xmlRd.Normalization = false;
                        return xmls.Deserialize(xmlRd);
                    }
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// Base of every placeholder value. The XmlInclude list lets XmlSerializer write and read the
    /// derived types wherever a CommonValue is declared, such as CollageTextValue.TextValues.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(CommonValue))]
    [XmlInclude(typeof(DateTimeValue))]
    [XmlInclude(typeof(StringValue))]
    [XmlInclude(typeof(ImageValue))]
    [XmlInclude(typeof(PolygonValue))]
    [XmlInclude(typeof(NumberValue))]
    public abstract class CommonValue
    {
        public abstract CollageValueType ItemType { get; }

        public string Name { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Hidden and read-only in the property grid; it is set from the text after the colon when
        /// a placeholder is parsed.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public string Format { get; set; }

        protected CommonValue()
        { }

        protected CommonValue(System.Drawing.Point location)
        {
            Location = location;
        }

        protected CommonValue(System.Drawing.Point location, string format) : this(location)
        {
            Format = format;
        }

        /// <summary>
        /// The base versions accept nothing and return null; each subclass checks the incoming type
        /// and throws on a wrong one.
        /// </summary>
        public virtual void SetValue(object newValue)
        {
        }

        public virtual void ClearValue()
        {
        }

        public virtual object GetValue()
        {
            return null;
        }

        protected string GetValueStr()
        {
            return "null";
        }

        /// <summary>
        /// The string substituted for this placeholder in CollageTextValue.TextOut; the base gives
        /// an empty string.
        /// </summary>
        public string Formatted => FormatedValue();

        protected virtual string FormatedValue()
        {
            return string.Empty;
        }

        /// <summary>
        /// Not shown in the grid but still serialised, so placeholder positions persist and the
        /// Text setter can match existing objects after loading.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Point Location { get; set; }

        public override string ToString()
        {
            return Name + "; " + Title;
        }
    }

    [Description("Строка")]
    public class StringValue : CommonValue
    {
        public string Value { get; set; }

        public override CollageValueType ItemType => CollageValueType.Text;

        public StringValue()
        {
        }

        public StringValue(string name, string title)
        {
            Name = name;
            Title = title;
        }

        public StringValue(string name, string title, string value) : this(name, title)
        {
            Value = value;
        }

        public StringValue(string value)
        {
            Value = value;
        }

        public StringValue(System.Drawing.Point location) : base(location)
        {
        }

        public override void SetValue(object newValue)
        {
            if (newValue is string val) Value = val;
            else throw new Exception(string.Format("Передан объект неверного типа: {0}, вместо 'string'", newValue.GetType()));
        }

        public override void ClearValue()
        {
            Value = string.Empty;
        }

        public override object GetValue()
        {
            return Value;
        }

        protected override string FormatedValue()
        {
            return Value;
        }

        public override string ToString()
        {
            // The value is shown cut to at most 30 characters.
            return string.Format("{0}, {1} = {2}", Name, ItemType, Value == null
                                                                       ? "Null"
                                                                       : Value?.Substring(0, Value?.Length > 30 ? 30 : Value.Length));
        }
    }

    [Description("Дата/время")]
    public class DateTimeValue : CommonValue
    {
        public DateTime Value { get; set; }

        public override CollageValueType ItemType => CollageValueType.DateTime;

        public DateTimeValue()
        {
        }
        public DateTimeValue(string name, string title)
        {
            Name = name;
            Title = title;
        }

        public DateTimeValue(string name, string title, DateTime value) : this(name, title)
        {
            Value = value;
        }

        public DateTimeValue(DateTime value)
        {
            Value = value;
        }

        public DateTimeValue(System.Drawing.Point location) : base(location)
        {
        }

        public DateTimeValue(System.Drawing.Point location, string valueFormat) : base(location, valueFormat)
        {
        }

        public override void SetValue(object newValue)
        {
            if (newValue is DateTime val) Value = val;
            else throw new Exception(string.Format("Передан объект неверного типа: {0}, вместо 'DateTime'", newValue.GetType()));
        }

        public override object GetValue()
        {
            return Value;
        }

        protected override string FormatedValue()
        {
            // Without a format the invariant culture's default pattern is used; with one, the
            // current culture formats the value.
            return string.IsNullOrEmpty(Format)
                       ? Value.ToString(System.Globalization.CultureInfo.InvariantCulture)
                       : Value.ToString(Format);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1} = {2}", Name, ItemType, Value);
        }
    }

    public class NumberValue : CommonValue
    {
        public double Value { get; set; }

        public override CollageValueType ItemType => CollageValueType.Number;

        public NumberValue()
        {
        }

        public NumberValue(string name, string title)
        {
            Name = name;
            Title = title;
        }

        public NumberValue(string name, string title, double value) : this(name, title)
        {
            Value = value;
        }

        public NumberValue(double value)
        {
            Value = value;
        }

        public NumberValue(System.Drawing.Point location) : base(location)
        {
        }

        public NumberValue(System.Drawing.Point location, string valueFormat) : base(location, valueFormat)
        {
        }

        public override void SetValue(object newValue)
        {
            if (newValue is double val) Value = val;
            else throw new Exception(string.Format("Передан объект неверного типа: {0}, вместо 'double'", newValue.GetType()));
        }

        public override void ClearValue()
        {
            Value = 0;
        }

        public override object GetValue()
        {
            return Value;
        }

        protected override string FormatedValue()
        {
            // A new CultureInfo yields a writable NumberFormatInfo, whose decimal separator is
            // forced to "." while everything else follows the current culture. Example: 123.456
            // with format "F1" prints "123.5" even where the culture uses a comma. Without a
            // format the invariant culture is used, so 125 prints "125".
            var numberFormatInfo =
                new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name).NumberFormat;
            numberFormatInfo.NumberDecimalSeparator = ".";

            return string.IsNullOrEmpty(Format)
                       ? Value.ToString(System.Globalization.CultureInfo.InvariantCulture)
                       : Value.ToString(Format, numberFormatInfo);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1} = {2}", Name, ItemType, Value);
        }
    }

    public class ImageValue : CommonValue
    {
        public string FileName { get; set; }

        [XmlIgnore]
        public System.Drawing.Bitmap Image { get; set; }

        /// <summary>
        /// Written as the Image element, as PNG bytes, only when NeedSerialize is true and an image
        /// exists; otherwise null and no image data is stored.
        /// </summary>
        [Browsable(false)]
        [XmlElement("Image")]
        public byte[] BitmapSerialized
        {
            get
            {
                if (!NeedSerialize || Image == null) 
                    return null;
                using (var ms = new System.IO.MemoryStream())
                {
                    Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return ms.ToArray(); 
                }
            }
            set
            {
                // Null clears the image.
                if (value == null)
                {
                    Image = null;
                    return;
                }
                // поток не закрывается: Bitmap читает из него, пока живёт
                Image = new System.Drawing.Bitmap(new System.IO.MemoryStream(value));
            }
        }

        public override CollageValueType ItemType => CollageValueType.Image;

        [XmlIgnore]
        [Browsable(false)]
        public bool NeedSerialize { get; set; } = false;

        public ImageValue()
        {
        }

        public ImageValue(string name, string title)
        {
            Name = name;
            Title = title;
        }

        public ImageValue(System.Drawing.Point location) : base(location)
        {
        }

        /// <summary>
        /// Null is ignored, a Bitmap sets Image and a string sets FileName. When both are set,
        /// Image takes precedence in GetValue and in drawing.
        /// </summary>
        public override void SetValue(object newValue)
        {
            if (newValue == null) return;
            if (newValue is System.Drawing.Bitmap val) Image = val;
            else if (newValue is string fileName) FileName = fileName;
            else throw new Exception(string.Format("Передан объект неверного типа: {0}, вместо 'Bitmap'", newValue.GetType()));
        }

        public override void ClearValue()
        {
            // Clears both sources, so CollageImageValue.Draw falls back to the red cross.
            Image = null;
            FileName = string.Empty;
        }

        public override object GetValue()
        {
            // FileName is returned only when there is no Image; otherwise Image is returned, which
            // may be null.
            if (Image == null && !string.IsNullOrEmpty(FileName)) return FileName;
            return Image;
        }

        public override string ToString()
        {
            if (Image != null) return string.Format("{0}: image = {1}", Name, Image.Size);
            if (!string.IsNullOrEmpty(FileName)) return Name + ": ImageFile = " + System.IO.Path.GetFileName(FileName);
            return Name + ": image = null";
        }
    }

    /// <summary>
    /// Shape drawn over an image, in source image pixels.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PolygonValue : CommonValue
    {
        public bool IsPath { get; set; }

        [XmlElement("Color", typeof(Helper.XmlColor))]
        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.GreenYellow;

        /// <summary>
        /// Pen width, and for paths also the radius of each vertex circle.
        /// </summary>
        public float Width { get; set; } = 1;

        public System.Collections.Generic.List<System.Drawing.Point> Points { get; set; } = new System.Collections.Generic.List<System.Drawing.Point>();

        public PolygonValue()
        {
        }

        public PolygonValue(string name, string title)
        {
            Name = name;
            Title = title;
        }

        public PolygonValue(string name, string title, System.Collections.Generic.List<System.Drawing.Point> value) : this(name, title)
        {
            Points = value;
        }

        public override CollageValueType ItemType => CollageValueType.Polygon;

        /// <summary>
        /// Takes Points (the same list object, not a copy) and IsPath from another PolygonValue,
        /// while Color and Width keep their own values. Another type throws.
        /// </summary>
        public override void SetValue(object newValue)
        {
            if (newValue is PolygonValue polygonValue)
            {
                Points = polygonValue.Points;
                IsPath = polygonValue.IsPath;
            }
            else
                throw new Exception(string.Format("Передан объект неверного типа: {0}, вместо 'Bitmap'", newValue.GetType()));
        }

        public override object GetValue()
        {
            // Returns itself, so callers work on this very instance.
            return this;
        }

        public override string ToString()
        {
            return string.Format("{0}, Points = {1}", Name, Points.Count);
        }
    }

    /// <summary>
    /// The XmlInclude list lets Data, declared as CollageValue, hold the derived payload types when
    /// serialised.
    /// </summary>
    [XmlInclude(typeof(CollageValue))]
    [XmlInclude(typeof(CollageTextValueList))]
    [XmlInclude(typeof(CollageImageValue))]
    [XmlInclude(typeof(System.Drawing.Bitmap))]
    public class ValueItem
    {
        private ValueItemType _valueType;

        [TypeConverter(typeof(Utils.EnumTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public ValueItemType ValueType
        {
            get => _valueType;
            // Every assignment, even of the current type, replaces Data with a new empty payload;
            // Empty or any other type leaves Data as it was.
            set
            {
                _valueType = value;
                switch (_valueType)
                {
                    case ValueItemType.Text:
                        Data = new CollageTextValueList();
                        break;
                    case ValueItemType.Image:
                        Data = new CollageImageValue();
                        break;
                }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public CollageValue Data { get; set; }

        public ValueItem()
        {
            // Empty matches no case in the setter, so Data starts out null.
            ValueType = ValueItemType.Empty;
        }

        public override string ToString()
        {
            return $"{ValueType}";
        }
    }
}
