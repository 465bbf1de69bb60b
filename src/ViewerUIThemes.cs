/*
 * Builds five fixed UITheme presets, each created once as a static readonly field by an object
 * initializer and then shared by every reader. UITheme properties are init-only and Color has only
 * getters, so a preset can't be reassigned through its properties, and a variant needs a new
 * UITheme. Colors here call the Color constructor directly. Where alpha is omitted it defaults to
 * 255, fully opaque, so only the translucent entries pass a fourth argument.
 */
namespace GrapeCity.ActiveReports.Blazor.Viewer
{
    /// <summary>
    /// Presets differ in which optional colors they leave null: only Default sets BindingModified
    /// and BindingBound, and only Default leaves BackgroundPanelsSection and BackgroundPanelsBorder
    /// null.
    /// </summary>
    public static class ViewerUIThemes
    {
        /// <summary>
        /// Light preset with grey body and panels (230 and 241) and dark text (51,51,51).
        /// Translucent fills are black with a small alpha: ElemBackground at 13 is 13/255, about 5%
        /// opacity, and its hover at 25 is about 10%. Shadow and ShadowBorder use a 10px blur.
        /// </summary>
        public static readonly UITheme Default = new UITheme
        {
            Name = "default",
            Accent = new Color(32, 95, 120),
            AccentText = new Color(32, 95, 120),
            AccentSecondary = new Color(250, 171, 28),
            AccentWarning = new Color(236, 133, 32),
            AccentError = new Color(191, 42, 42),
            ColorContrast = new Color(255, 255, 255),
            ColorContrastText = new Color(255, 255, 255),
            BackgroundBody = new Color(230, 230, 230),
            BackgroundPanels = new Color(241, 241, 241),
            Shadow = "0 0 10px 1px rgba(0, 0, 0, 0.2)",
            ShadowBorder = "0 0 10px 1px rgba(0, 0, 0, 0.1)",
            Overlay = new Color(0, 0, 0, 38),
            TextColor = new Color(51, 51, 51),
            BorderRadius = 4,
            ElemBackground = new Color(0, 0, 0, 13),
            ElemBackgroundHover = new Color(0, 0, 0, 25),
            BtnGroupHeader = new Color(221, 221, 221),
            BtnGroupHeaderHover = new Color(198, 198, 198),
            DropdownBackground = new Color(255, 255, 255),
            DropdownBorder = new Color(237, 237, 237),
            BindingModified = new Color(77, 202, 125),
            BindingBound = new Color(228, 213, 10),
            BackgroundPanelsSection = null,
            BackgroundPanelsBorder = null
        };

        /// <summary>
        /// Dark counterpart of Default. Accent stays (32,95,120) but AccentText moves to
        /// (77,184,227), whereas in Default both are equal. Element fills switch to white with a
        /// low alpha, 19 giving about 7% and the hover's 51 giving 20%, and the overlay darkens to
        /// alpha 102, which is 40%.
        /// </summary>
        public static readonly UITheme DefaultDark = new UITheme
        {
            Name = "defaultDark",
            Accent = new Color(32, 95, 120),
            AccentText = new Color(77, 184, 227),
            AccentSecondary = new Color(250, 171, 28),
            AccentWarning = new Color(229, 149, 0),
            AccentError = new Color(225, 75, 75),
            ColorContrast = new Color(255, 255, 255),
            ColorContrastText = new Color(255, 255, 255),
            BackgroundBody = new Color(34, 34, 34),
            BackgroundPanels = new Color(54, 54, 54),
            Shadow = "0 0 10px 1px rgba(0, 0, 0, 0.4)",
            ShadowBorder = "0 0 10px 1px rgba(0, 0, 0, 0.4)",
            Overlay = new Color(0, 0, 0, 102),
            TextColor = new Color(241, 241, 241),
            BorderRadius = 4,
            ElemBackground = new Color(255, 255, 255, 19),
            ElemBackgroundHover = new Color(255, 255, 255, 51),
            BtnGroupHeader = new Color(85, 85, 85),
            BtnGroupHeaderHover = new Color(133, 133, 133),
            DropdownBackground = new Color(54, 54, 54),
            DropdownBorder = new Color(90, 90, 90),
            BindingModified = null,
            BindingBound = null,
            BackgroundPanelsSection = new Color(255, 255, 255, 13),
            BackgroundPanelsBorder = new Color(74, 74, 74),
        };

        /// <summary>
        /// Pure black preset: BackgroundBody and BackgroundPanels are both (0,0,0), ColorContrast
        /// and ColorContrastText drop to 220, and the accents are darker than in DefaultDark.
        /// Shadows blur over 5px rather than 10px, and the overlay alpha of 128 is about 50%.
        /// </summary>
        public static readonly UITheme DarkOled = new UITheme
        {
            Name = "darkOled",
            Accent = new Color(17, 69, 90),
            AccentText = new Color(21, 131, 174),
            AccentSecondary = new Color(196, 130, 31),
            AccentWarning = new Color(160, 108, 14),
            AccentError = new Color(128, 25, 25),
            ColorContrast = new Color(220, 220, 220),
            ColorContrastText = new Color(220, 220, 220),
            BackgroundBody = new Color(0, 0, 0),
            BackgroundPanels = new Color(0, 0, 0),
            Shadow = "0 0 5px 1px rgba(0, 0, 0, 0.4)",
            ShadowBorder = "0 0 5px 1px rgba(0, 0, 0, 0.4)",
            Overlay = new Color(0, 0, 0, 128),
            TextColor = new Color(206, 206, 206),
            BorderRadius = 4,
            ElemBackground = new Color(255, 255, 255, 25),
            ElemBackgroundHover = new Color(255, 255, 255, 38),
            BtnGroupHeader = new Color(39, 39, 39),
            BtnGroupHeaderHover = new Color(61, 61, 61),
            DropdownBackground = new Color(17, 17, 17),
            DropdownBorder = new Color(41, 41, 41),
            BindingModified = null,
            BindingBound = null,
            BackgroundPanelsSection = new Color(255, 255, 255, 25),
            BackgroundPanelsBorder = new Color(38, 38, 38),
        };

        /// <summary>
        /// Light high-contrast preset. BorderRadius 0 keeps corners square, and each shadow has
        /// zero blur with a 2px spread, which in CSS box-shadow draws a solid 2px ring rather than
        /// a soft glow. Element fills use alpha 25 and 51, about 10% and 20%.
        /// </summary>
        public static readonly UITheme HighContrast = new UITheme
        {
            Name = "highContrast",
            Accent = new Color(114, 75, 165),
            AccentText = new Color(114, 75, 165),
            AccentSecondary = new Color(252, 162, 0),
            AccentWarning = new Color(236, 133, 32),
            AccentError = new Color(191, 42, 42),
            ColorContrast = new Color(255, 255, 255),
            ColorContrastText = new Color(255, 255, 255),
            BackgroundBody = new Color(255, 255, 255),
            BackgroundPanels = new Color(247, 247, 247),
            Shadow = "0 0 0 2px rgba(0, 0, 0, 0.4)",
            ShadowBorder = "0 0 0 2px rgba(0, 0, 0, 0.4)",
            Overlay = new Color(0, 0, 0, 51),
            TextColor = new Color(0, 0, 0),
            BorderRadius = 0,
            ElemBackground = new Color(0, 0, 0, 25),
            ElemBackgroundHover = new Color(0, 0, 0, 51),
            BtnGroupHeader = new Color(190, 190, 190),
            BtnGroupHeaderHover = new Color(152, 152, 152),
            DropdownBackground = new Color(255, 255, 255),
            DropdownBorder = new Color(153, 153, 153),
            BindingModified = null,
            BindingBound = null,
            BackgroundPanelsSection = new Color(0, 0, 0, 25),
            BackgroundPanelsBorder = new Color(198, 198, 198),
        };

        /// <summary>
        /// Black high-contrast preset: the 2px ring is white at 0.7 opacity against the (0,0,0)
        /// body. Element fills are heavier, with alpha 77 at about 30% and the hover's 128 at about
        /// 50%, and BackgroundPanelsSection uses the same 77.
        /// </summary>
        public static readonly UITheme HighContrastDark = new UITheme
        {
            Name = "highContrastDark",
            Accent = new Color(45, 65, 74),
            AccentText = new Color(142, 227, 240),
            AccentSecondary = new Color(252, 162, 0),
            AccentWarning = new Color(160, 108, 14),
            AccentError = new Color(128, 25, 25),
            ColorContrast = new Color(255, 255, 255),
            ColorContrastText = new Color(255, 255, 255),
            BackgroundBody = new Color(0, 0, 0),
            BackgroundPanels = new Color(0, 0, 0),
            Shadow = "0 0 0 2px rgba(255, 255, 255, 0.7)",
            ShadowBorder = "0 0 0 2px rgba(255, 255, 255, 0.7)",
            Overlay = new Color(0, 0, 0, 128),
            TextColor = new Color(255, 255, 255),
            BorderRadius = 0,
            ElemBackground = new Color(255, 255, 255, 77),
            ElemBackgroundHover = new Color(255, 255, 255, 128),
            BtnGroupHeader = new Color(115, 115, 115),
            BtnGroupHeaderHover = new Color(157, 157, 157),
            DropdownBackground = new Color(17, 17, 17),
            DropdownBorder = new Color(112, 112, 112),
            BindingModified = null,
            BindingBound = null,
            BackgroundPanelsSection = new Color(255, 255, 255, 77),
            BackgroundPanelsBorder = new Color(128, 128, 128),
        };
    }
}
