// Stand-in for DevComponents.DotNetBar (not on any registry here): the enums and style holders APCMain sets.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
	public enum eDotNetBarStyle { StyleManagerControlled }
	public enum eTabLayoutType { FixedWithNavigationBox }
	public enum eButtonColor { Office2007WithBackground }
	public enum eHotTrackingStyle { Image }
	public enum eMenuVisibility { VisibleAlways }
	public enum ePersonalizedMenus { DisplayOnHover }
	public enum eHorizontalItemsAlignment { Left, Right }
	public enum eBarType { Toolbar, MenuBar }
	public enum eBorderType { None, SingleLine }
	[Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
	public enum eColorSchemePart { None, BarDockedBorder }
	public enum eStyle { Office2007VistaGlass }

	public class ColorEx
	{
		public Color Color;
		public eColorSchemePart ColorSchemePart;
	}

	/// <summary>Look of a panel: gradient BackColor1 to BackColor2, border, caption font, colour and alignment.</summary>
	public class ItemStyle
	{
		public ColorEx BackColor1 = new ColorEx(), BackColor2 = new ColorEx(), BorderColor = new ColorEx(), ForeColor = new ColorEx();
		public StringAlignment Alignment = StringAlignment.Near;
		public Font Font;
		public int GradientAngle, BorderWidth = 1;
		public eBorderType Border;
		public eBorderSide BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom;
		public string Class;
	}

	/// <summary>The colours of a tab control or a bar and its popups.</summary>
	public class ColorScheme
	{
		public Color TabBackground, TabBackground2, TabItemBackground, TabItemBackground2, TabItemBorder, TabItemBorderDark,
			TabItemBorderLight, TabItemHotBackground, TabItemHotBackground2, TabItemHotBorder, TabItemHotBorderDark, TabItemHotBorderLight,
			TabItemSelectedBackground, TabItemSelectedBackground2, TabItemSelectedBorder, TabItemSelectedBorderDark,
			TabItemSelectedBorderLight, TabItemSelectedText, TabItemText, TabPanelBackground, TabPanelBackground2, TabPanelBorder;
		public Color BarCaptionBackground, BarCaptionInactiveBackground, BarCaptionInactiveText, BarCaptionText, BarPopupBackground,
			ExplorerBarBackground, ItemCheckedBackground, ItemCheckedBorder, ItemCheckedText, ItemDesignTimeBorder, ItemDisabledBackground,
			ItemExpandedBackground, ItemExpandedBorder, ItemExpandedShadow, ItemExpandedText, ItemHotBackground, ItemHotBackground2,
			ItemHotBorder, ItemHotText, ItemPressedBackground, ItemPressedText, ItemText, MenuBackground, MenuBackground2,
			MenuBarBackground, MenuBarBackground2, MenuBorder, MenuSide, MenuSide2;
	}

	public class StyleManager
	{
		public Color ManagerColorTint;
		public eStyle ManagerStyle;
	}
}
