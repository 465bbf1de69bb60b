/*
 * Holds one viewer theme as a Name plus init-only color, shadow and corner-radius properties, so a
 * theme is filled once by an object initializer and its properties can't be reassigned later.
 * Color properties are references and may stay null, and a HEX string assigned to one converts
 * through Color's implicit operator.
 */
namespace GrapeCity.ActiveReports.Blazor.Viewer
{
    public class UITheme
    {
        public string Name { get; init; }
        public Color Accent { get; init; }
        public Color AccentText { get; init; }
        public Color AccentSecondary { get; init; }
        public Color AccentWarning { get; init; }
        public Color AccentError { get; init; }
        public Color ColorContrast { get; init; }
        public Color ColorContrastText { get; init; }
        public Color BackgroundBody { get; init; }
        public Color BackgroundPanels { get; init; }
        /// <summary>
        /// Holds CSS box-shadow text, not a Color, for example "0 0 10px 1px rgba(0, 0, 0, 0.2)".
        /// </summary>
        public string Shadow { get; init; }
        public string ShadowBorder { get; init; }
        public Color Overlay { get; init; }
        public Color TextColor { get; init; }
        public int BorderRadius { get; init; }
        public Color ElemBackground { get; init; }
        public Color ElemBackgroundHover { get; init; }
        public Color BtnGroupHeader { get; init; }
        public Color BtnGroupHeaderHover { get; init; }
        public Color DropdownBackground { get; init; }
        public Color DropdownBorder { get; init; }
        public Color BindingModified { get; init; }
        public Color BindingBound { get; init; }
        public Color BackgroundPanelsSection { get; init; }
        public Color BackgroundPanelsBorder { get; init; }
    }
}
