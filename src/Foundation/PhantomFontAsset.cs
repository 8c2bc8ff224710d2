/*
 * Lays out text with a bitmap font and stores that font's per-character glyphs as a Unity asset.
 * The two Import methods fill the serialized Characters array and the lookup dictionary at the
 * same time. OnAfterDeserialize rebuilds the dictionary from the array after loading, and every
 * add goes through the indexer setter, which also raises LineHeight. ProcessText breaks a string
 * into lines of glyphs, using the dictionary, LineHeight and Overlap, and returns a
 * TextGlyphModel. GetLineStartPosition on that model then places each line inside a box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation
{
    public class PhantomFontAsset : ScriptableObject, ISerializationCallbackReceiver
    {
        // Source Asset Data
        [SerializeField]
        Texture2D m_texture;
        [SerializeField]
        private Glyph[] m_characters;

        /// <summary>
        /// Only the indexer setter writes this, and only upward, so it holds the tallest Size.y +
        /// Offset.y of any glyph added. The imports do not reset it.
        /// </summary>
        [SerializeField, HideInInspector]
        private float m_lineHeight;
        /// <summary>
        /// ProcessText subtracts Overlap.x from each glyph's advance when it sums line widths.
        /// Overlap.y is not read in this class.
        /// </summary>
        [SerializeField]
        Vector2 m_overlap;

        // Dictionary Binding
        SortedDictionary<char, Glyph> m_glyphs = null;
        bool m_persist = false;


        #region Properties
        // Source Asset Data
        public Texture2D Texture { get { return this.m_texture; } set { this.m_texture = value; } }
        Glyph[] Characters { get { return this.m_characters; } set { this.m_characters = value; } }
        public float LineHeight { get { return this.m_lineHeight; } private set { this.m_lineHeight = value; } }

        [SerializeField]
        public Vector2 Overlap
        {
            get { return m_overlap; }
            set { m_overlap = value; }
        }

        public int CharacterCount
        {
            // Counts distinct characters in the dictionary, not the length of the Characters
            // array.
            get { return this.Glyphs.Count; }
        }
        // Dictionary Binding
        SortedDictionary<char, Glyph> Glyphs { get { return this.m_glyphs; } set { this.m_glyphs = value; } }
        public Glyph this[char character]
        {
            get
            {
                Glyph g;
                // A missing character returns the shared Default glyph, whose Character is '\0'
                // and whose sizes and advance are zero.
                if (this.Glyphs.TryGetValue(character, out g) == false)
                {
                    g = Glyph.Default;
                }
                return g;
            }
            set
            {
                // The first glyph added for a character wins, and later ones are only logged.
                if (this.Glyphs.ContainsKey(character))
                {
                    PhantomDebug.Log(PhantomDebug.DebugLevelEnum.MINOR, "Phantom Font '" + this.name + "' already contains character '" + character + "'!\n" + "Using Glyph '" + this.Glyphs[character] + "', disguarding '" + value + "'!");
                    return;
                }
                // A glyph with Size.y 12 and Offset.y -2 raises LineHeight to at least 10.
                this.LineHeight = Mathf.Max(this.LineHeight, value.Size.y + value.Offset.y);
                this.Glyphs.Add(character, value);
            }
        }
        public System.Collections.IEnumerable CharacterGlyphs
        {
            get
            {
                if (this.Glyphs != null)
                {
                    // SortedDictionary yields keys in ascending character order.
                    foreach (var c in this.Glyphs.Keys)
                    {
                        yield return this[c];
                    }
                }
            }
        }

        // Options
        public bool Persist { get { return this.m_persist; } set { this.m_persist = value; } }

        #endregion

        #region PhantomFont Processing
        /// <summary>
        /// Lays out text word by word. `glyphs` holds the words already committed to the current
        /// line, and `glyphs2` holds the pending run: any spaces that follow the last committed
        /// word, plus the next word. A run is committed only when a space follows a word. Zero or
        /// negative bounds mean no limit.
        /// </summary>
        public TextGlyphModel ProcessText(string text, Vector2 contentBounds = default(Vector2), float lineSpacing = 1.0f, HorizontalWrapMode horizontalMode = HorizontalWrapMode.Wrap, VerticalWrapMode verticalMode = VerticalWrapMode.Truncate)
        {
            var lineHeight = this.LineHeight * lineSpacing;
            contentBounds.x = contentBounds.x <= 0.0f ? int.MaxValue : contentBounds.x;
            contentBounds.y = contentBounds.y <= 0.0f ? int.MaxValue : contentBounds.y;
            var bottomY = contentBounds.y - this.LineHeight;
            // With LineHeight 10, lineSpacing 1.5 and bounds.y 40: bottomY is 30, floor(30 / 15) +
            // 1 gives 3 lines. With bounds.y 5 the result is 0, so an empty model is returned.
            var maxLines = verticalMode == VerticalWrapMode.Truncate ? Mathf.FloorToInt(bottomY / lineHeight) + 1 : int.MaxValue;
            if (maxLines <= 0) { return new TextGlyphModel(0, 0.0f, 0.0f, Vector2.zero, new TextLineGlyphModel[0]); }
            // Leading and trailing spaces and newlines never produce lines.
            text = text.Trim(new[] { ' ', '\n' });
            var length = text.Length;
            var lineWidth = contentBounds.x;

            var lastGlyph = Glyph.Default;
            var substringStart = 0;
            var substringEnd = 0;
            var isBeginningOfLine = true;

            var lineGlyphs = new List<TextLineGlyphModel>();
            var glyphs = new List<Glyph>();
            var glyphs2 = new List<Glyph>();
            // thisLineWidth is the committed width, spaceWidth is the width of the pending run,
            // and lineWidth is the room left on the line.
            var maxLineWidth = 0.0f;
            var thisLineWidth = 0.0f;
            var spaceWidth = 0.0f;

            var totalCharacters = 0;

            for (; substringEnd < length; substringEnd++)
            {
                // The tests below read the glyph's Character, not the text's. An unknown character
                // therefore becomes '\0', counts as visible and takes up no width. A newline
                // breaks only if the font holds a '\n' glyph.
                var glyph = this[text[substringEnd]];
                totalCharacters += glyph.Character == ' ' || glyph.Character == '\n' ? 0 : 1;
                if (glyph.Character == '\n')
                {
                    for (; substringStart < length && text[substringStart] == ' '; substringStart++) { }
                    thisLineWidth += spaceWidth;
                    glyphs.AddRange(glyphs2);
                    glyphs2.Clear();

                    // A line's number is its index in Lines, which GetLineStartPosition relies on.
                    lineGlyphs.Add(new TextLineGlyphModel(lineGlyphs.Count, thisLineWidth, glyphs.ToArray()));
                    glyphs.Clear();

                    lineWidth = contentBounds.x;
                    maxLineWidth = Mathf.Max(maxLineWidth, thisLineWidth);
                    thisLineWidth = 0.0f;
                    spaceWidth = 0.0f;
                    maxLines--;
                    // Once the line budget runs out, the rest of the text is dropped and the final
                    // commit below is skipped.
                    if (maxLines <= 0) { break; }

                    isBeginningOfLine = true;
                    substringStart = substringEnd + 1;
                    lastGlyph = Glyph.Default;
                    continue;
                }
                else if (glyph.Character == ' ' && lastGlyph.Character != ' ' && substringStart < substringEnd)
                {    // a space ends the pending word: commit it to the line
                    // The substringStart < substringEnd test keeps a space right after a newline
                    // from committing an empty run. The space then falls through and becomes the
                    // head of the next pending run.
                    thisLineWidth += spaceWidth;
                    glyphs.AddRange(glyphs2);
                    glyphs2.Clear();
                    isBeginningOfLine = false;
                    substringStart = substringEnd + 1;
                    lastGlyph = glyph;

                    spaceWidth = 0.0f;
                }
                var advance = glyph.Advance;
                lineWidth -= advance;
                // A wrap needs at least one committed word on the line, so a single word wider
                // than the bounds stays on one line and overflows.
                if (lineWidth < 0.0f && horizontalMode == HorizontalWrapMode.Wrap && !isBeginningOfLine)
                {
                    // Spaces at the head of the pending run are dropped at a wrap, and their width
                    // comes off spaceWidth. The loop index steps back once when spaces are
                    // dropped, so the overflowing character is read again on the new line.
                    if (glyphs2.Count > 0 && glyphs2[0].Character == ' ') { substringEnd--; }
                    while (glyphs2.Count > 0 && glyphs2[0].Character == ' ')
                    {
                        spaceWidth -= glyphs2[0].Advance + this.Overlap.x;

                        glyphs2.RemoveAt(0);
                    }
                    isBeginningOfLine = true;
                    // The pending word moves to the new line, so its width is already spent there.
                    // For example, a remaining "wor" 30 wide gives a room of bounds.x minus 30.
                    lineWidth = contentBounds.x - spaceWidth;
                    lastGlyph = Glyph.Default;
                    // The line is emitted without the pending run, which carries over.
                    lineGlyphs.Add(new TextLineGlyphModel(lineGlyphs.Count, thisLineWidth, glyphs.ToArray()));
                    glyphs.Clear();

                    maxLineWidth = Mathf.Max(maxLineWidth, thisLineWidth);
                    thisLineWidth = 0.0f;
                    maxLines--;
                    if (maxLines <= 0) { break; }
                }
                else
                { // add character to the pending word
                    glyphs2.Add(glyph);
                    lastGlyph = glyph;
                    spaceWidth += advance - this.Overlap.x;
                }
            }

            // The loop ended at the end of the text, so the pending run becomes the last line.
            if (maxLines > 0)
            {
                thisLineWidth += spaceWidth; maxLineWidth = Mathf.Max(maxLineWidth, thisLineWidth);
                glyphs.AddRange(glyphs2);
                glyphs2.Clear();
                lineGlyphs.Add(new TextLineGlyphModel(lineGlyphs.Count, thisLineWidth, glyphs.ToArray()));
                glyphs.Clear();
            }

            // With 3 lines, LineHeight 10 and spacing 1.5, the height is 10 + 15 × 2 = 40, because
            // the last line takes LineHeight without the spacing.
            return new TextGlyphModel(totalCharacters, this.LineHeight, lineSpacing, new Vector2(maxLineWidth, this.LineHeight + (lineHeight * (lineGlyphs.Count - 1))), lineGlyphs.ToArray());
        }

        /// <summary>
        /// Maps consecutive character codes onto a grid of equal cells in texture pixels, going
        /// left to right and then row by row. charactersPerRow must be above zero.
        /// </summary>
        public void ImportAsStandardASCII(Vector2 cellSize, int charactersPerRow, int startCharacter, int totalCharacters, int[] widths)
        {
            this.Glyphs.Clear();
            this.Characters = new Glyph[totalCharacters];

            for (var i = 0; i < totalCharacters; i++)
            {
                var character = (char)(0 + startCharacter + i);
                // With charactersPerRow 16 and i = 20, the cell is row 1, column 4, so uv starts
                // at (4 × cellSize.x, 1 × cellSize.y).
                var row = i / charactersPerRow;
                var column = i % charactersPerRow;
                var cellSizeModified = cellSize;
                var uv = new Rect(column * cellSize.x, row * cellSize.y, cellSize.x, cellSize.y);
                // A width entry narrows both the sampled rectangle and the advance. Characters
                // past the end of `widths` keep the full cell width.
                if (widths != null && i < widths.Length)
                {
                    uv.width = widths[i];
                    cellSizeModified.x = widths[i];
                }
                var glyph = new Glyph(character, uv, cellSizeModified, Vector2.zero, cellSizeModified.x, false);
                this.Characters[i] = glyph;
                this[glyph.Character] = glyph;
            }
        }

        /// <summary>
        /// Builds glyphs from a TexturePacker sheet whose frame names are a prefix followed by a
        /// decimal character code. Texture must be set.
        /// </summary>
        public void ImportFromTexturePacker(string jsonText, string filenamePrefix = "")
        {
            var json = new TexturePackerJSONModel(jsonText);

            if (filenamePrefix == null) { filenamePrefix = string.Empty; }
            var index = 0;
            var containsSpace = false;
            var numberChars = 0;
            var totalWidth = 0.0f;

            this.Glyphs.Clear();
            // The extra slot is for a space made up when the sheet has none. Frames skipped by the
            // prefix test leave trailing slots unfilled.
            this.Characters = new Glyph[json.Count + 1];

            // If the texture is 512 pixels wide but the JSON reports 1024, frame x and width are
            // scaled by 0.5.
            var compressionRate = new Vector2((float)this.Texture.width / json.Meta.Size.x, (float)this.Texture.height / json.Meta.Size.y);
            foreach (var spriteFrame in json)
            {
                if (spriteFrame.Name.Length < filenamePrefix.Length || spriteFrame.Name.Substring(0, filenamePrefix.Length) != filenamePrefix) { continue; }
                // With prefix "font_", the name "font_65" yields character 65.
                var character = System.Convert.ToChar(System.Convert.ToInt32(spriteFrame.Name.Substring(filenamePrefix.Length)));
                var size = spriteFrame.SpriteSourceSize.size;
                // A space has no visible pixels, so its width comes from the untrimmed source
                // size.
                if (character == ' ')
                {
                    size.x = spriteFrame.SourceSize.x;
                    containsSpace = true;
                }
                var offset = spriteFrame.SpriteSourceSize.position;
                // The trim offset is negated on y.
                offset.y *= -1.0f;
                var frame = new Rect(spriteFrame.Frame);
                frame.x *= compressionRate.x;
                frame.width *= compressionRate.x;
                frame.y *= compressionRate.y;
                frame.height *= compressionRate.y;

                var newGlyph = new Glyph(character, frame, size, offset, spriteFrame.SourceSize.x, spriteFrame.Rotated);
                this.Characters[index++] = newGlyph;
                this[newGlyph.Character] = newGlyph;

                // Only glyphs with a visible width count toward the average width used for the
                // made-up space.
                if (size.x > 0.0f)
                {
                    totalWidth += size.x;
                    numberChars++;
                }
            }

            if (containsSpace == false)
            {
                // Widths of 8, 10 and 12 give a space 10 wide that advances 10, with no texture
                // area.
                var newGlyph = new Glyph(' ', new Rect(), new Vector2(totalWidth / numberChars, 1.0f), Vector2.zero, totalWidth / numberChars, false);
                this.Characters[index++] = newGlyph;
                this[newGlyph.Character] = newGlyph;
            }
        }
        #endregion

        #region Monobehaviour Methods
        /// <summary>
        /// Creates the dictionary if loading has not already built it, then hands this font to
        /// AddFont on DrawUtils.GetGameRenderer().
        /// </summary>
        protected virtual void OnEnable()
        {
            if (this.Glyphs == null)
            {
                this.Glyphs = new SortedDictionary<char, Glyph>();
            }
            DrawUtils.GetGameRenderer().AddFont(this);
        }
        #endregion

        #region Serializable Callback
        public void OnBeforeSerialize() { }
        public void OnAfterDeserialize()
        {
            // Rebuilds the dictionary from the array through the indexer, so duplicates resolve as
            // on import and LineHeight is raised again.
            this.Glyphs = new SortedDictionary<char, Glyph>();
            if (this.Characters != null)
            {
                foreach (var glyph in this.Characters)
                {
                    // Entries with character '\0' are skipped, so unfilled slots add nothing.
                    if (glyph.Character == '\0') { continue; }
                    this[glyph.Character] = glyph;
                }
            }
        }
        #endregion

        /// <summary>
        /// Holds one character's pixel rectangle in the texture, its drawn size, its offset and its
        /// horizontal advance.
        /// </summary>
        [System.Serializable]
        public class Glyph : System.IEquatable<Glyph>
        {
            public Glyph(char character, Rect uv, Vector2 size, Vector2 offset, float advance, bool rotated)
            {
                this.Character = character;
                this.UV = uv;
                this.Size = size;
                this.Offset = offset;
                this.Advance = advance;
                this.Rotated = rotated;
            }

            // Properties
            [SerializeField, HideInInspector]
            private string m_name;
            [SerializeField, HideInInspector]
            private int m_character;
            [SerializeField]
            private Rect m_uV;
            [SerializeField]
            private Vector2 m_size;
            [SerializeField]
            private float m_advance;
            [SerializeField]
            private Vector2 offset;
            [SerializeField]
            private bool m_rotated;
            public string Name { get { return this.m_name; } private set { this.m_name = value; } }
            /// <summary>
            /// The character is stored as an int field and cast back when read.
            /// </summary>
            public char Character { get { return (char)this.m_character; } private set { this.m_character = value; } }
            public Rect UV { get { return this.m_uV; } private set { this.m_uV = value; } }
            public Vector2 Size { get { return this.m_size; } set { this.m_size = value; } }
            public float Advance { get { return this.m_advance; } set { this.m_advance = value; } }
            public Vector2 Offset { get { return this.offset; } private set { this.offset = value; } }
            public bool Rotated { get { return this.m_rotated; } private set { this.m_rotated = value; } }
            /// <summary>
            /// Turns the pixel rectangle into 0–1 texture coordinates. For example, UV (32, 64, 16,
            /// 16) on a 256 × 256 texture gives (0.125, 0.25, 0.0625, 0.0625).
            /// </summary>
            public Rect GetTextureUV(Texture texture)
            {
                if (texture == null) { return new Rect(0.0f, 0.0f, 0.0f, 0.0f); }
                var uv = this.UV;
                uv.x /= texture.width;
                uv.y /= texture.height;
                uv.width /= texture.width;
                uv.height /= texture.height;
                return uv;
            }

            // Comparison
            public bool Equals(Glyph other) { return this.Character == other.Character; }
            /// <summary>
            /// Equality and the hash depend only on Character, so two glyphs for one character
            /// compare equal even when their rectangles differ.
            /// </summary>
            public override int GetHashCode() { return this.Character.GetHashCode(); }
            public override bool Equals(object obj)
            {
                if (obj is Glyph) { return this.Equals(obj as Glyph); }
                return false;
            }
            public override string ToString() { return string.Format("[Glyph: Character={0}, UV={1}, Size={2}, Offset={3}, Rotated={4}]", this.Character, this.UV, this.Size, this.Offset, this.Rotated); }

            // Default Settings
            private static Glyph _Default = new Glyph('\0', new Rect(0.0f, 0.0f, 0.0f, 0.0f), Vector2.zero, Vector2.zero, 0.0f, false);
            /// <summary>
            /// Every failed lookup returns this single instance.
            /// </summary>
            public static Glyph Default { get { return _Default; } private set { _Default = value; } }
        }

        /// <summary>
        /// Holds the result of ProcessText: its lines, the counts and sizes it was laid out with,
        /// and the overall content size.
        /// </summary>
        public struct TextGlyphModel
        {
            public TextGlyphModel(int totalCharacter, float lineHeight, float lineSpacing, Vector2 contentSize, TextLineGlyphModel[] lines)
                : this()
            {
                this.LineHeight = lineHeight;
                this.LineSpacing = lineSpacing;
                this.TotalCharacters = totalCharacter;
                this.ContentSize = contentSize;
                this.Lines = lines;
            }

            // Members
            private float m_lineHeight;
            private float m_lineSpacing;
            private Vector2 m_contentSize;
            private int m_totalCharacters;
            private TextLineGlyphModel[] m_lines;
            public float LineHeight { get { return this.m_lineHeight; } private set { this.m_lineHeight = value; } }
            public float LineSpacing { get { return this.m_lineSpacing; } private set { this.m_lineSpacing = value; } }
            public Vector2 ContentSize { get { return this.m_contentSize; } private set { this.m_contentSize = value; } }
            public int TotalCharacters { get { return this.m_totalCharacters; } private set { this.m_totalCharacters = value; } }
            public TextLineGlyphModel[] Lines { get { return this.m_lines; } private set { this.m_lines = value; } }
            /// <summary>
            /// Returns a line's start point relative to the centre of `bounds`, with y pointing up.
            /// Line widths and content height are scaled by `scale`, but bounds are not. An
            /// out-of-range index returns zero.
            /// </summary>
            public Vector2 GetLineStartPosition(Vector2 bounds, int lineIndex, TextAnchor anchor, Vector2 scale)
            {
                if (lineIndex < 0 || lineIndex >= this.Lines.Length) { return Vector2.zero; }
                var line = this.Lines[lineIndex];
                var position = Vector2.zero;
                switch (anchor)
                {
                    case TextAnchor.UpperCenter:
                    case TextAnchor.MiddleCenter:
                    // Centre anchors shift the line left by half its scaled width.
                    case TextAnchor.LowerCenter: position.x -= line.LineWidth * scale.x / 2.0f; break;
                    case TextAnchor.UpperLeft:
                    case TextAnchor.MiddleLeft:
                    case TextAnchor.LowerLeft: position.x -= bounds.x / 2.0f; break;
                    default: position.x += (bounds.x / 2.0f) - (line.LineWidth * scale.x); break;
                }

                switch (anchor)
                {
                    case TextAnchor.MiddleLeft:
                    case TextAnchor.MiddleCenter:
                    case TextAnchor.MiddleRight: position.y += this.ContentSize.y * scale.y / 2.0f; break;
                    case TextAnchor.UpperLeft:
                    case TextAnchor.UpperCenter:
                    case TextAnchor.UpperRight: position.y += bounds.y / 2.0f; break;
                    // For the lower anchors with bounds.y 100 and content height 40, y = −50 + 40
                    // = −10, which puts the block flush with the bottom.
                    default: position.y -= (bounds.y / 2.0f) - (this.ContentSize.y * scale.y); break;
                }
                position.y -= line.LineNumber * this.LineHeight * this.LineSpacing * scale.y;
                return position;
            }
        }

        /// <summary>
        /// One laid-out line: its index, its measured width and the glyphs on it, including any
        /// spaces in the middle.
        /// </summary>
        public struct TextLineGlyphModel
        {
            public TextLineGlyphModel(int lineNumber, float width, Glyph[] glyphs) : this()
            {
                this.LineNumber = lineNumber;
                this.LineWidth = width;
                this.Glyphs = glyphs;
            }

            // Members
            private int m_lineNumber;
            private float m_lineWidth;
            private Glyph[] m_glyphs;
            public int LineNumber { get { return this.m_lineNumber; } private set { this.m_lineNumber = value; } }
            public float LineWidth { get { return this.m_lineWidth; } private set { this.m_lineWidth = value; } }
            public Glyph[] Glyphs { get { return this.m_glyphs; } set { this.m_glyphs = value; } }
        }
    }
}
