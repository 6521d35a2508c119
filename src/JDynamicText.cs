/*
 * Renders a TextMesh label with optional word wrapping, fit-to-width scaling, localized strings,
 * an eight-copy outline and a drop shadow. InitializeText must run first: it caches the TextMesh,
 * builds a GUIStyle used only for measuring text, and collects existing child TextMeshes as
 * outline and shadow copies. Text flows from SetText or SetCode through WrapText or font scaling
 * into the main TextMesh. Each applied change is mirrored into the copies with StripRichMarkup
 * applied. CheckChanges polls for edits made outside the setters by comparing current values with
 * the *_buf_ and *_old_ fields that the setters update.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Boo.Lang.Runtime;
using Core;

[System.Serializable]
[RequireComponent(typeof(TextMesh))]
public class JDynamicText : JObject
{
    /// <summary>
    /// Unit offsets for the eight outline copies: four diagonals, then four axis directions.
    /// UpdateBorder and UpdateOffsets multiply entry i by the border width to place
    /// border_texts_[i], so with width 2 the first copy sits at (2, 2, 0).
    /// </summary>
    [System.NonSerialized]
    static Vector3[] outline_vecs_ = new Vector3[] {
		new Vector3(1f, 1f, 0f),
		new Vector3(1f, -1f, 0f),
		new Vector3(-1f, 1f, 0f),
		new Vector3(-1f, -1f, 0f),
		new Vector3(1f, 0f, 0f),
		new Vector3(0f, 1f, 0f),
		new Vector3(-1f, 0f, 0f),
        new Vector3(0f, -1f, 0f),
	};
    TextMesh text_main_;
    /// <summary>
    /// Unwrapped source text last passed to SetText. RefreshText, SetWordWrap and RefitText rewrap
    /// from it, while text_main_.text holds the wrapped result.
    /// </summary>
    string text_str_;
    /// <summary>
    /// Text last written by SetText. CheckChanges compares the TextMesh against it to detect direct
    /// edits.
    /// </summary>
    string text_str_old_;
    /// <summary>
    /// Localization key looked up through Localizer. CheckChanges reloads the text when it differs
    /// from string_code_old_, and SetFont reapplies it.
    /// </summary>
    public string string_code_;
    string string_code_old_;
    /// <summary>
    /// Format arguments for the localized string, passed to string.Format by SetFont and SetCode.
    /// </summary>
    public string[] string_args_;
    public bool word_wrap_;
    public bool word_break_;
    public bool size_fit_to_text_;
    GUIStyle gui_style_;
    public int border_width_;
    public Color border_color_;
    /// <summary>
    /// Border width last applied by UpdateBorder. A mismatch with border_width_ makes CheckChanges
    /// call UpdateBorder again.
    /// </summary>
    int border_buf_;
    /// <summary>
    /// The eight outline TextMesh children found by addChilds, or an empty list.
    /// </summary>
    List<TextMesh> border_texts_;
    /// <summary>
    /// Font size last accounted for. SetText's scale-to-fit path updates it with the size it sets.
    /// </summary>
    int font_size_buf_;
    public bool shadow_;
    public Vector2 shadow_distance_;
    public Color shadow_color_;
    /// <summary>
    /// Shadow visibility and offset last applied by SetShadow, compared by CheckChanges.
    /// </summary>
    bool shadow_buf_;
    Vector2 shadow_distance_buf_;
    /// <summary>
    /// The single shadow child found by addChilds. When it is null, every shadow operation does
    /// nothing.
    /// </summary>
    TextMesh shadow_text_;
    /// <summary>
    /// Untinted base color; the displayed color is this value multiplied by color_blend_ratio_.
    /// </summary>
    Color text_color_;
    /// <summary>
    /// Tint multiplier for the main, border and shadow colors. SetTintColor forces its alpha to 1,
    /// so tinting never changes transparency.
    /// </summary>
    Color color_blend_ratio_;
    public bool bold_font_;
    /// <summary>
    /// Gate for the outline and shadow children. When false, addChilds expects no children, and
    /// SetText's scale-to-fit always scales the font size.
    /// </summary>
    public bool really_use_decorations_;
    public bool scale_to_fit_;
    /// <summary>
    /// Upper bound for the font size chosen by scale-to-fit; zero or less means no cap.
    /// </summary>
    public float scale_max_size_;
    /// <summary>
    /// Ratio of character cell to font size, fed to setSizeFromTransparentButton. SetFont
    /// overwrites the constructor default.
    /// </summary>
    Vector2 caret_to_word_ratio_;


    /// <summary>
    /// Gives the string and color fields their starting values. All TextMesh-dependent state waits
    /// for InitializeText.
    /// </summary>
    public JDynamicText()
    {
        text_str_ = "";
        text_str_old_ = "";
        string_code_ = "";
        string_code_old_ = "";
        border_color_ = Color.black;
        shadow_distance_ = Vector2.zero;
        shadow_color_ = Color.black;
        shadow_distance_buf_ = Vector2.zero;
        color_blend_ratio_ = Color.white;
        caret_to_word_ratio_ = new Vector2(0.5f, 0.6f);
    }

    /// <summary>
    /// Must run before any member that touches text_main_, gui_style_ or border_texts_, since they
    /// are assigned only here.
    /// </summary>
    public override void InitializeText()
    {
        JDynamicText _this = this;

        text_main_ = GetComponent(typeof(TextMesh)) as TextMesh;
        text_main_.GetComponent<Renderer>().enabled = visible_;
        // Initial opacity is alpha_ scaled by max_alpha_; for example, 0.5 * 0.8 gives 0.4.
        float alpha = alpha_ * max_alpha_;
        Color color = text_main_.color;
        color.a = alpha;
        text_main_.color = color;
        // characterSize is reset to 1 before UpdateBorder and SetShadow copy it into the outline
        // and shadow children.
        text_main_.characterSize = 1f;
        text_str_ = text_main_.text;
        text_color_ = text_main_.color;
        // This GUIStyle mirrors the mesh's font and size, and WrapText, SetText and GetTextSize
        // use it for measuring.
        gui_style_ = new GUIStyle();
        gui_style_.font = text_main_.font;
        gui_style_.fontSize = text_main_.fontSize;
        border_texts_ = new List<TextMesh>();
        font_size_buf_ = text_main_.fontSize;
        // Resetting border_buf_ to 0 lets UpdateBorder treat a positive border_width_ as a change
        // from zero, so it configures all eight copies.
        border_buf_ = 0;
        // addChilds must fill border_texts_ and shadow_text_ before UpdateBorder and SetShadow
        // run, because both do nothing without them. SetFont then picks the localized font and
        // reapplies any localized text.
        _this.addChilds();
        UpdateBorder(border_width_);
        SetShadow(shadow_, shadow_distance_);
        SetFont((string)null);
    }

    /// <summary>
    /// Reapplies the unwrapped source text, so wrapping and fitting are recomputed against the
    /// current size and font.
    /// </summary>
    public virtual void RefreshText()
    {
        SetText(text_str_);
    }

    public void __nf25a3ecbac0116fdbb747757()
    {
        RefreshText();
    }

    /// <summary>
    /// Gives the text this fixed width, the width it wraps and fits to.
    /// </summary>
    public virtual void SetWidth(float width)
    {
        Vector4 size = GetRect();
        size.x = 0f;
        size.z = width;
        SetSize(size);
    }

    /// <summary>
    /// The int width is widened to float for SetWidth.
    /// </summary>
    public void __n19d2caac5b173e21e7f0e6a7(int width)
    {
        SetWidth(width);
    }

    public JObject __n6f8e3f8a2ed1bae0b2916b0d()
    {
        return GetParentObject();
    }

    /// <summary>
    /// Passes a cell size derived from the font size and caret_to_word_ratio_ to
    /// setSizeFromTransparentButton. For fontSize 40 and ratio (0.6, 0.55) that is (24, 22).
    /// SetFontSize and SetFont call this after each change.
    /// </summary>
    private void updateSizeFunTapWidth()
    {
        setSizeFromTransparentButton(new Vector2(text_main_.fontSize * caret_to_word_ratio_.x, text_main_.fontSize * caret_to_word_ratio_.y));
    }

    /// <summary>
    /// Polls for changes made outside the setters. A direct edit of the TextMesh text is handled
    /// alone and the call returns, so any other pending change is picked up on a later call. The
    /// remaining checks compare current values with those last applied and route each difference
    /// through the matching setter.
    /// </summary>
    public virtual void CheckChanges()
    {
        if (text_main_ != null)
        {
            if (text_main_.text != text_str_old_)
            {
                SetText(text_main_.text);
                return;
            }
        }
        if (border_width_ != border_buf_)
        {
            UpdateBorder(border_width_);
        }

        if (text_main_.fontSize != font_size_buf_)
        {
            SetFontSize(text_main_.fontSize);
        }

        if (shadow_ != shadow_buf_ || shadow_distance_ != shadow_distance_buf_)
        {
            SetShadow(shadow_, shadow_distance_);
        }
        // Records the key before calling SetText, so the next poll sees no change. This path looks
        // the key up without string_args_.
        if (string_code_ != string_code_old_)
        {
            string_code_old_ = string_code_;
            SetText(Localizer.instance().text(string_code_));
        }
    }

    /// <summary>
    /// Rewraps only once InitializeText has assigned text_main_.
    /// </summary>
    public override void SetWordWrap(bool v)
    {
        word_wrap_ = v;
        if (text_main_ != null)
        {
            SetText(text_str_);
        }
    }

    public virtual Vector2 GetTextSize()
    {
        return GetTextSize(text_main_.text);
    }

    /// <summary>
    /// Measures with the GUIStyle at the mesh's font and size. The result is in GUI units, not the
    /// world-space size that GetRenderedSize returns.
    /// </summary>
    public virtual Vector2 GetTextSize(string str)
    {
        return gui_style_.CalcSize(new GUIContent(str));
    }

    /// <summary>
    /// Uses the renderer's world-space bounds, so the result includes the transform's scale and can
    /// differ from GetTextSize.
    /// </summary>
    public virtual Vector2 GetRenderedSize()
    {
        Bounds textureBounds = text_main_.GetComponent<Renderer>().bounds;
        return new Vector2(textureBounds.size.x, textureBounds.size.y);
    }

    /// <summary>
    /// Breaks str into lines no wider than width, as measured by gui_style_. old_word holds the
    /// whole pending line, not a single word, and buf collects finished lines. Each character c is
    /// tested by measuring StripTags(old_word + c); on overflow, the pending line is split before c
    /// is appended. A width of zero or less returns str unchanged.
    /// </summary>
    public virtual string WrapText(string str, float width, bool break_word)
    {
        // When the language is "ja" and the text contains '@', the text is returned unwrapped,
        // with its '@' characters still in it.
        if (Localizer.instance() != null)
        {
            if (Localizer.instance().language() == "ja")
            {
                if (str.Contains("@"))
                {
                    return str;
                }
            }
        }
        Vector2 size = new Vector2();
        int byte_size = 0;
        // '{' and '}' bound a group that is never measured or split. '{' adds 8 to byte_size and
        // '}' subtracts 8 (never below 0); while byte_size is positive, characters are appended
        // without measuring. Groups nest, so "{a{b}c}" stays whole.
        char byte_split_start = "{".ToCharArray()[0];
        char byte_split_end = "}".ToCharArray()[0];
        char split_char = "@".ToCharArray()[0];
        if (width > 0)
        {
            string old_word = string.Empty;
            string buf = string.Empty;
            for (int i = 0; i < str.Length; i += 1)
            {

                char c = str[i];
                // '@' forces a line break: the pending line is flushed with a newline, and the '@'
                // itself is dropped.
                if (c == split_char)
                {
                    buf += old_word + "\n";
                    old_word = string.Empty;
                    continue;
                }
                if (c == byte_split_start)
                {
                    byte_size += 8;
                }
                else if (c == byte_split_end)
                {
                    byte_size -= 8;
                    if (byte_size < 0)
                    {
                        byte_size = 0;
                    }
                }
                if (byte_size > 0)
                {
                    old_word += c;
                    continue;
                }
                size = gui_style_.CalcSize(new GUIContent(StripTags(old_word + c)));
                // For example, if "hello wor" fits but "hello worl" does not, the split happens
                // here, before 'l' is appended.
                if (size.x > width)
                {
                    int last_breakchar = old_word.LastIndexOf(" ");
                    // Split mode comes from break_word, or from Localizer.isWordBreak when the
                    // caller passed false. The result is written back to break_word, so it holds
                    // for the rest of this call.
                    bool use_break = break_word;
                    if (!break_word)
                    {
                        use_break = Localizer.instance().isWordBreak();
                    }
                    break_word = use_break;
                    // A false break_word means: split at the last space if the pending line has
                    // one, otherwise at the longest prefix that still fits.
                    if (!break_word)
                    {
                        if (last_breakchar == -1)
                        {
                            // With no space, prefixes are tried from longest to shortest. The
                            // reverse scan counts '}' as +8 and '{' as -8, so no prefix may end on
                            // a '{', a '}' or anything between them. Each candidate is measured
                            // with one '<' appended, and the first that fits moves to buf with a
                            // newline.
                            int j;
                            int inner_byte_size = 0;
                            for (j = old_word.Length; j >= 1; j -= 1)
                            {
                                char inner_c = old_word[j - 1];
                                if (inner_c == byte_split_end)
                                {
                                    inner_byte_size += 8;
                                }
                                else if (inner_c == byte_split_start)
                                {
                                    inner_byte_size -= 8;
                                    if (inner_byte_size < 0)
                                    {
                                        inner_byte_size = 0;
                                    }
                                }
                                if (inner_byte_size > 0)
                                {
                                    continue;
                                }
                                if (inner_c == byte_split_start)
                                {
                                    continue;
                                }
                                size = gui_style_.CalcSize(new GUIContent(StripTags(old_word.Substring(0, j) + "<")));
                                if (size.x <= width)
                                {
                                    buf += old_word.Substring(0, j) + "\n";
                                    old_word = old_word.Substring(j);
                                    break;
                                }
                            }
                            // j reaches 0 only when no prefix fit. Then just the first character
                            // moves to buf, with no newline, and the rest stays pending.
                            if (j == 0)
                            {
                                buf += old_word.Substring(0, 1);
                                old_word = old_word.Substring(1);
                            }
                        }
                        else
                        {
                            // For example, with "hello wor" the last space is at index 5, so
                            // "hello\n" goes to buf, the space is dropped and "wor" stays pending.
                            buf += old_word.Substring(0, last_breakchar) + "\n";
                            old_word = old_word.Substring(last_breakchar + 1);
                        }
                    }
                    else
                    {
                        // A true break_word moves the whole pending line to buf, so c starts the
                        // next line even in mid-word.
                        buf += old_word + "\n";
                        old_word = string.Empty;
                    }
                }
                // c is appended after any split, so it always lands in the new pending line.
                old_word = old_word + c;
            }
            // Whatever is still pending becomes the last line, without a trailing newline.
            if (old_word.Length > 0)
            {
                buf += old_word;
            }
            return buf;
        }
        return str;
    }

    /// <summary>
    /// Returns the displayed text, which is the wrapped form, or null before InitializeText.
    /// </summary>
    public override string GetText()
    {
        if (text_main_ == null)
        {
            return null;
        }
        return text_main_.text;
    }

    /// <summary>
    /// Applies v as the new source text. It either wraps v to the width from size(), or sets v as
    /// is and, with scale_to_fit_, fits it to that width. It then optionally resizes the object to
    /// the text and mirrors any change into the outline and shadow copies.
    /// </summary>
    public override void SetText(string v)
    {
        if (v == (string)null) v = "";
        text_str_ = v;
        Vector2 tapSize = size();
        Vector2 text_size = new Vector2();
        bool str_changed = false;
        // Wrapping needs word_wrap_, more than two characters, a positive width and scale_to_fit_
        // off, so scale-to-fit and wrapping never apply together.
        if (word_wrap_ && v != (string)null && v.Length > 2 && tapSize.x > 0.0f && !scale_to_fit_)
        {
            string t = WrapText(v, tapSize.x, word_break_);
            if (text_main_.text != t)
            {
                text_main_.text = t;
                str_changed = true;
            }
        }
        else
        {
            if (text_main_.text != v)
            {
                text_main_.text = v;
                str_changed = true;
            }
            if (scale_to_fit_)
            {
                text_size = gui_style_.CalcSize(new GUIContent(text_main_.text));
                float scale = 1f;
                if (tapSize.x > 0.0f && text_size.x > 0.0f)
                {
                    // For example, a width of 200 and a measured text width of 400 give scale 0.5,
                    // while a text measuring 100 gives 2. A zero width on either side leaves scale
                    // at 1.
                    scale = tapSize.x / text_size.x;
                }
                // With visible decorations, the whole object is resized and scale is capped at 1,
                // so it can only shrink. Otherwise the font size is scaled instead.
                if (really_use_decorations_ && (border_width_ > 0 || shadow_))
                {
                    if (scale > 1f)
                    {
                        scale = 1f;
                    }
                    resize(scale);
                }
                else
                {
                    // For example, fontSize 40 at scale 0.5 gives 20. At scale 2 it gives 80, cut
                    // to scale_max_size_ when that is positive and smaller. The int cast
                    // truncates, and updating font_size_buf_ keeps CheckChanges from treating the
                    // new size as a direct edit.
                    float out_font_wid = text_main_.fontSize * scale;
                    if (scale_max_size_ > 0f)
                    {
                        if (out_font_wid > scale_max_size_)
                        {
                            out_font_wid = scale_max_size_;
                        }
                    }
                    text_main_.fontSize = (int)out_font_wid;
                    gui_style_.fontSize = (int)out_font_wid;
                    font_size_buf_ = (int)out_font_wid;
                }
            }
        }
        // Sizes the object to the measured text from its top-left corner. RefitText skips
        // rewrapping in this mode.
        if (size_fit_to_text_)
        {
            Vector2 size2 = gui_style_.CalcSize(new GUIContent(text_main_.text));
            setSizeFromTopLeft(new Vector4(0.0f, 0.0f, size2.x, size2.y));
        }
        // Copies are updated only when the displayed text changed. They receive StripRichMarkup's
        // output, which removes the color tags it matches and every '@'.
        if (str_changed)
        {
            for (int i = 0; i < border_texts_.Count; i += 1)
            {
                border_texts_[i].text = StripRichMarkup(text_main_.text);
            }
        }
        if (shadow_text_ != null)
        {
            if (str_changed)
            {
                shadow_text_.text = StripRichMarkup(text_main_.text);
            }
        }
        // Recorded last, so CheckChanges compares against the text actually displayed.
        text_str_old_ = text_main_.text;
    }


    public virtual Vector3 GetLocalScale()
    {
        return transform.localScale;
    }

    public virtual void SetLocalScale(Vector3 v)
    {
        transform.localScale = v;
    }

    /// <summary>
    /// Applies the anchor to the main text and every copy. border_texts_ must exist, so
    /// InitializeText must have run.
    /// </summary>
    public virtual void SetAnchor(TextAnchor v)
    {
        if (text_main_ != null)
        {
            text_main_.anchor = v;
        }
        for (int i = 0; i < border_texts_.Count; i += 1)
        {
            border_texts_[i].anchor = v;
        }
        if (shadow_text_ != null)
        {
            shadow_text_.anchor = v;
        }
    }

    /// <summary>
    /// Stores the untinted color, keeps the current alpha and displays color times the tint. The
    /// tint's alpha is 1, so the alpha is unchanged.
    /// </summary>
    public virtual void SetBaseColor(Color color)
    {
        text_color_ = color;
        color.a = text_main_.color.a;
        text_main_.color = color * color_blend_ratio_;
    }

    public virtual Color GetBaseColor()
    {
        return text_color_;
    }

    /// <summary>
    /// The shadow is toggled off and on so SetShadow rebuilds its color from shadow_color_ and the
    /// new tint. Borders are recolored through SetBorderColor.
    /// </summary>
    public virtual void SetTintColor(Color rate)
    {
        color_blend_ratio_ = rate;
        color_blend_ratio_.a = 1f;
        Color tinted = text_color_ * color_blend_ratio_;
        tinted.a = text_main_.color.a;
        text_main_.color = tinted;
        if (border_width_ > 0)
        {
            SetBorderColor(border_color_);
        }
        if (shadow_)
        {
            SetShadow(false, shadow_distance_);
            SetShadow(true, shadow_distance_);
        }
    }

    /// <summary>
    /// Border alpha always follows the main text's current alpha, and the stored border_color_
    /// keeps that alpha.
    /// </summary>
    public virtual void SetBorderColor(Color v)
    {
        v.a = text_main_.color.a;
        border_color_ = v;
        int i = 0;
        for (i = 0; i < border_texts_.Count; i += 1)
        {
            border_texts_[i].color = v * color_blend_ratio_;
        }
    }

    public virtual int GetFontSize()
    {
        return text_main_.fontSize;
    }

    /// <summary>
    /// A size equal to the current one returns without change. Otherwise the new size goes to the
    /// main text, the measuring GUIStyle, every copy and the tap size.
    /// </summary>
    public virtual void SetFontSize(int v)
    {
        JDynamicText _this = this;
        if (text_main_.fontSize == v)
        {
        }
        else
        {
            int i = 0;
            text_main_.fontSize = v;
            gui_style_.fontSize = v;
            for (i = 0; i < border_texts_.Count; i += 1)
            {
                border_texts_[i].fontSize = v;
            }
            _this.updateSizeFunTapWidth();
            if (shadow_text_ != null)
            {
                shadow_text_.fontSize = v;
            }
        }
    }

    /// <summary>
    /// Unchanged spacing does nothing. Otherwise the main text and every copy get the new spacing.
    /// </summary>
    public virtual void SetLineSpacing(float v)
    {
        if (text_main_.lineSpacing == v)
        {
        }
        else
        {
            int i = 0;
            text_main_.lineSpacing = v;
            for (i = 0; i < border_texts_.Count; i += 1)
            {
                border_texts_[i].lineSpacing = v;
            }
            if (shadow_text_ != null)
            {
                shadow_text_.lineSpacing = v;
            }
        }
    }

    public virtual float GetLineSpacing()
    {
        return text_main_.lineSpacing;
    }

    public virtual int GetBorderWidth()
    {
        return border_width_;
    }

    /// <summary>
    /// Applies a border width to the eight outline copies. When addChilds found no border children,
    /// nothing happens, and v is not even stored. Going from 0 to a positive width copies every
    /// text setting of the main mesh into each copy and places copy i at outline_vecs_[i] times the
    /// width; going to 0 hides the copies. A change between two non-zero widths only records the
    /// width, and the copies keep their positions until UpdateOffsets runs.
    /// </summary>
    public virtual void UpdateBorder(int v)
    {
        JDynamicText _this = this;
        if (border_texts_.Count == 0)
        {
            return;
        }
        int i = 0;
        GameObject child_obj = null;
        TextMesh child_text = null;
        border_width_ = v;
        float fval = border_width_;
        
        if (border_width_ != border_buf_)
        {
            if (border_buf_ == 0)
            {
                _this.hideBorders();
                // Indexes 0 to 7 directly. addChilds logs an error when the list does not hold
                // exactly eight entries.
                for (i = 0; i < 8; i += 1)
                {
                    child_obj = border_texts_[i].gameObject;
                    child_obj.transform.parent = transform;
                    child_obj.transform.localPosition = outline_vecs_[i] * fval;
                    child_text = child_obj.GetComponent<TextMesh>();
                    child_text.text = StripRichMarkup(text_main_.text);
                    // Each copy's offsetZ is set 0.01 below the main text's, putting it at a
                    // different depth from the main glyphs.
                    child_text.offsetZ = text_main_.offsetZ + (-0.01f);
                    child_text.characterSize = text_main_.characterSize;
                    child_text.lineSpacing = text_main_.lineSpacing;
                    child_text.anchor = text_main_.anchor;
                    child_text.alignment = text_main_.alignment;
                    child_text.tabSize = text_main_.tabSize;
                    child_text.fontSize = text_main_.fontSize;
                    child_text.fontStyle = text_main_.fontStyle;
                    child_text.richText = text_main_.richText;
                    child_text.font = text_main_.font;
                    // Border color is tinted like the main text and takes the main text's alpha.
                    child_text.color = border_color_ * color_blend_ratio_;
                    float a = text_main_.color.a;
                    Color cout = child_text.color;
                    cout.a = a;
                    child_text.color = cout;
                    child_obj.GetComponent<Renderer>().sharedMaterial = GetComponent<Renderer>().sharedMaterial;
                    child_obj.GetComponent<Renderer>().enabled = visible_;
                    child_obj.SetActive(true);
                    // Stores each configured copy back in its slot, so the list keeps eight
                    // entries.
                    border_texts_[i] = child_text;
                }
            }
            else if (border_width_ == 0)
            {
                _this.hideBorders();
            }
            border_buf_ = border_width_;
        }
    }

    /// <summary>
    /// Collects decoration children that must already exist under this object. The expected count
    /// is 1 for a shadow plus 8 for a border, or 0 when really_use_decorations_ is false. Any
    /// mismatch with the actual child count is logged and both lists stay empty, which makes every
    /// border and shadow operation a no-op.
    /// </summary>
    void addChilds()
    {
        border_texts_.Clear();
        shadow_text_ = null;
        int child_border_count = 0;
        if (shadow_)
        {
            child_border_count += 1;
        }
        if (border_width_ > 0)
        {
            child_border_count += 8;
        }
        if (!really_use_decorations_)
        {
            child_border_count = 0;
        }
        if (transform.childCount != child_border_count)
        {
            Debug.LogError("addChilds child count error actual:" + transform.childCount + ":request" + child_border_count);
            return;
        }
        if (transform.childCount == 0)
        {
            return;
        }
        int i;
        Transform t;
        // Children are scanned from last to first, so border_texts_ holds them in reverse
        // hierarchy order, and that order decides which outline_vecs_ entry each copy gets. Only
        // TextMesh children without a JObject component are taken, chosen by name.
        for (i = transform.childCount - 1; i >= 0; i -= 1)
        {
            t = transform.GetChild(i);
            if (t.GetComponent<TextMesh>() != null)
            {
                if (t.GetComponent<JObject>() == null)
                {
                    if (t.name.Contains("_border_text_"))
                    {
                        border_texts_.Add(t.GetComponent<TextMesh>());
                    }
                    else if (t.name.Contains("_shadow_text_"))
                    {
                        shadow_text_ = t.GetComponent<TextMesh>();
                    }
                }
            }
        }
        // A name mismatch can leave fewer than eight border entries even when the child count
        // matched; this case is only logged.
        int border_count = 0;
        if (border_width_ > 0)
        {
            border_count = 8;
        }
        if (border_texts_.Count != border_count)
        {
            Debug.LogError("border error:" + border_texts_.Count);
        }
    }

    void hideBorders()
    {
        int i = 0;
        for (i = 0; i < border_texts_.Count; i += 1)
        {
            border_texts_[i].gameObject.SetActive(false);
        }
    }

    void showShadows()
    {
        if (shadow_text_ == null)
        {
            return;
        }
        shadow_text_.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the shadow child and records visible and offset in both the public fields and their
    /// buffers, so CheckChanges stops seeing a difference. When visible, it copies the main mesh's
    /// text settings into the shadow, places it at (offset.x, offset.y, -1) and colors it with
    /// shadow_color_ times the tint, at the main text's alpha. Without a shadow child, nothing is
    /// stored.
    /// </summary>
    public virtual void SetShadow(bool visible, Vector2 offset)
    {
        JDynamicText _this = this;
        if (shadow_text_ == null)
        {
            return;
        }
        _this.showShadows();
        shadow_distance_ = shadow_distance_buf_ = offset;
        shadow_ = shadow_buf_ = visible;
        if (visible)
        {
            float scale = 1f;
            GameObject shadow_obj = shadow_text_.gameObject;
            shadow_obj.transform.parent = transform;
            shadow_obj.transform.localPosition = new Vector3(offset.x, offset.y, -1f) * scale;
            TextMesh child_text = shadow_obj.GetComponent<TextMesh>();
            child_text.text = StripRichMarkup(text_main_.text);
            child_text.offsetZ = text_main_.offsetZ + (-0.01f);
            child_text.characterSize = text_main_.characterSize;
            child_text.lineSpacing = text_main_.lineSpacing;
            child_text.anchor = text_main_.anchor;
            child_text.alignment = text_main_.alignment;
            child_text.tabSize = text_main_.tabSize;
            child_text.fontSize = text_main_.fontSize;
            child_text.fontStyle = text_main_.fontStyle;
            child_text.richText = text_main_.richText;
            child_text.font = text_main_.font;
            child_text.color = shadow_color_ * color_blend_ratio_;
            float a = text_main_.color.a;
            Color cout = child_text.color;
            cout.a = a;
            child_text.color = cout;
            shadow_obj.GetComponent<Renderer>().sharedMaterial = GetComponent<Renderer>().sharedMaterial;
            shadow_obj.GetComponent<Renderer>().enabled = visible_;
            shadow_obj.SetActive(true);
            shadow_text_ = child_text;
        }
    }

    /// <summary>
    /// Main and shadow alpha are set to v directly, with no max_alpha_ scaling.
    /// </summary>
    public override void SetAlpha(float v)
    {
        int i;
        float alpha = v;
        Color color = text_main_.color;
        color.a = alpha;
        text_main_.color = color;
        if (shadow_text_ != null)
        {
            float alpha2 = v;
            Color color2 = shadow_text_.color;
            color2.a = alpha2;
            shadow_text_.color = color2;
        }
        // Only the border copies see this change: a negative v is multiplied by 10 for them, so
        // -0.1 becomes -1.0.
        if (v < 0.0f)
        {
            v *= 10.0f;
        }
        for (i = 0; i < border_texts_.Count; i += 1)
        {
            float alpha3 = v;
            Color color3 = border_texts_[i].color;
            color3.a = alpha3;
            border_texts_[i].color = color3;
        }
    }

    /// <summary>
    /// Toggles renderers only. The GameObjects keep their active state, so deactivated borders stay
    /// hidden.
    /// </summary>
    public override void SetVisible(bool v)
    {
        text_main_.GetComponent<Renderer>().enabled = v;
        int i;
        for (i = 0; i < border_texts_.Count; i += 1)
        {
            border_texts_[i].GetComponent<Renderer>().enabled = v;
        }
        if (shadow_text_ != null)
        {
            shadow_text_.GetComponent<Renderer>().enabled = v;
        }
    }

    /// <summary>
    /// Repositions the copies from the current border_width_ and shadow_distance_. This is what
    /// moves them after UpdateBorder changes between two non-zero widths.
    /// </summary>
    public virtual void UpdateOffsets()
    {
        float k = 1f;
        for (int c = 0; c < border_texts_.Count; c += 1)
        {
            border_texts_[c].transform.localPosition = outline_vecs_[c] * (float)border_width_ * k;
        }
        if (shadow_text_ != null)
        {
            shadow_text_.transform.localPosition = new Vector3(shadow_distance_.x, shadow_distance_.y, -1) * k;
        }
    }

    /// <summary>
    /// Rewraps the source text against the current width. Skipped when the size follows the text,
    /// and when wrapping is off or the width is not positive.
    /// </summary>
    public virtual void RefitText()
    {
        if (size_fit_to_text_)
        {
            return;
        }
        if (word_wrap_)
        {
            if (size().x > 0.0f)
            {
                SetText(text_str_);
            }
        }
    }

    /// <summary>
    /// Picks the font and material from Localizer and applies them to the main text and every copy
    /// when they differ. It then resyncs the GUIStyle, the tap size and any localized text.
    /// </summary>
    public virtual void SetFont(string font_name)
    {
        JDynamicText _this = this;
        int i = 0;
        Font gm = Localizer.instance().normal_font;
        Material gm2 = Localizer.instance().normal_material;
        Font type = Localizer.instance().bold_font;
        Material type2 = Localizer.instance().bold_material;
        // The first name match gives ratio (0.6, 0.55); every other font gets (0.6, 0.6).
        if (gm.name.IndexOf("MagPop_Latin_v3") >= 0)
        {
            caret_to_word_ratio_ = new Vector2(0.6f, 0.55f);
        }
        else if (gm.name.IndexOf("MYingHeiPRC-W7") >= 0)
        {
            caret_to_word_ratio_ = new Vector2(0.6f, 0.6f);
        }
        else if (gm.name.IndexOf("STHeitiSC-Medium") >= 0)
        {
            caret_to_word_ratio_ = new Vector2(0.6f, 0.6f);
        }
        else
        {
            caret_to_word_ratio_ = new Vector2(0.6f, 0.6f);
        }
        // The bold font is used only when bold_font_ is set and it differs from the normal font. A
        // null font of the chosen kind leaves the current font in place.
        if (!bold_font_ || type == gm)
        {
            if (gm != null)
            {
                if (text_main_.font != gm)
                {
                    text_main_.font = gm;
                    text_main_.GetComponent<Renderer>().sharedMaterial = gm2;
                    for (i = 0; i < border_texts_.Count; i += 1)
                    {
                        border_texts_[i].font = gm;
                        border_texts_[i].GetComponent<Renderer>().sharedMaterial = gm2;
                    }
                    if (shadow_text_ != null)
                    {
                        shadow_text_.font = gm;
                        shadow_text_.GetComponent<Renderer>().sharedMaterial = gm2;
                    }
                }
            }
        }
        else
        {
            if (type != null)
            {
                if (text_main_.font != type)
                {
                    text_main_.font = type;
                    text_main_.GetComponent<Renderer>().sharedMaterial = type2;
                    for (i = 0; i < border_texts_.Count; i += 1)
                    {
                        border_texts_[i].font = type;
                        border_texts_[i].GetComponent<Renderer>().sharedMaterial = type2;
                    }
                    if (shadow_text_ != null)
                    {
                        shadow_text_.font = type;
                        shadow_text_.GetComponent<Renderer>().sharedMaterial = type2;
                    }
                }
            }
        }
        gui_style_.font = text_main_.font;
        gui_style_.fontSize = text_main_.fontSize;
        _this.updateSizeFunTapWidth();
        // With arguments, the localized string is run through string.Format. Without them it is
        // shown raw, so its braces are kept literally.
        if (string_code_ != string.Empty)
        {
            if (string_args_ != null && string_args_.Length > 0)
            {
                SetText(string.Format(Localizer.instance().text(string_code_), string_args_));
            }
            else
            {
                SetText(Localizer.instance().text(string_code_));
            }
        }
    }

    public virtual string GetCode()
    {
        return string_code_;
    }

    /// <summary>
    /// Localizes and formats str, then wraps it with break_word true using this component's
    /// GUIStyle. The result is returned, not displayed.
    /// </summary>
    public virtual string FormatWrapped(string str, string[] args, float width)
    {
        string origStr = string.Format(Localizer.instance().text(str), args);
        if (width > 0)
        {
            origStr = WrapText(origStr, width, true);
        }
        return origStr;
    }

    /// <summary>
    /// Any exception from lookup or formatting is logged, and the text becomes empty.
    /// </summary>
    public virtual void SetCode(string string_code)
    {
        string_code_ = string_code;
        string buf = "";
        try
        {
            buf = string.Format(Localizer.instance().text(string_code), string_args_);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
        SetText(buf);
    }

    public virtual void SetCode(string string_code, string[] args)
    {
        string_code_ = string_code;
        string_args_ = args;
        string buf = "";
        try
        {
            buf = string.Format(Localizer.instance().text(string_code), string_args_);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
        SetText(buf);
    }

    /// <summary>
    /// Reformats the current code with the new arguments.
    /// </summary>
    public virtual void SetArgs(string[] args)
    {
        SetCode(string_code_, args);
    }

    /// <summary>
    /// Removes every &lt;...&gt; tag, so WrapText measures tagged text without the tags' width. For
    /// example, "&lt;b&gt;Hi&lt;/b&gt;" becomes "Hi".
    /// </summary>
    public virtual string StripTags(string origStr)
    {
        origStr = System.Text.RegularExpressions.Regex.Replace(origStr, "<[^>]*>", string.Empty);
        return origStr;
    }

    /// <summary>
    /// Removes the color tags the pattern matches and every '@', so "A@B" becomes "AB". Other tags,
    /// such as &lt;b&gt;, stay. The outline and shadow copies get their text through this.
    /// </summary>
    public virtual string StripRichMarkup(string origStr)
    {
        origStr = System.Text.RegularExpressions.Regex.Replace(origStr, @"<color([=\s]([""']?)#?[0-9a-fA-F]{6}\2;?|>)|</color[^>﹞]*>", string.Empty);
        origStr = origStr.Replace("@", string.Empty);
        return origStr;
    }

    /// <summary>
    /// Sets the alignment on the main text only. The copies keep the alignment they copied when
    /// last configured.
    /// </summary>
    public virtual void AlignCenter()
    {
        text_main_.alignment = TextAlignment.Center;
    }

    public virtual void AlignRight()
    {
        text_main_.alignment = TextAlignment.Right;
    }

}
