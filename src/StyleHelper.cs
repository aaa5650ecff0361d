using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// View-state and style helpers shared by the tab items, the control and the renderers.
	/// </summary>
	internal sealed class StyleHelper
	{
		/// <summary>
		/// The value stored under key, or def when nothing of that type is stored.
		/// </summary>
		internal static T GetProp<T>(StateBag viewState, string key, T def)
		{
			object o = viewState[key];
			return (o is T) ? (T)o : def;
		}

		/// <summary>
		/// Stores value under key; a value equal to its default is not stored.
		/// </summary>
		internal static void SetProp<T>(StateBag viewState, string key, T value, T def)
		{
			if (Object.Equals(value, def))
				viewState.Remove(key);
			else
				viewState[key] = value;
		}

		/// <summary>
		/// The style, created on first use; a new style tracks when its owner tracks.
		/// </summary>
		internal static Style GetProp(Style style, bool isTracking)
		{
			if (style == null)
			{
				style = new Style();
				if (isTracking)
					TrackState(style);
			}
			return style;
		}

		/// <summary>
		/// Makes style a copy of value.
		/// </summary>
		internal static void SetProp(Style style, Style value)
		{
			if (style == value)
				return;
			style.Reset();
			if (value != null)
				style.CopyFrom(value);
		}

		internal static void TrackState(Style style)
		{
			if (style != null)
				((IStateManager)style).TrackViewState();
		}

		internal static void DirtyState(Style style)
		{
			if (style != null)
				style.SetDirty();
		}

		internal static string String0(string s)
		{
			return (s == null) ? string.Empty : s;
		}

		/// <summary>
		/// Takes the height and width of source into target: an empty size is filled, and with
		/// max a larger size of the same unit replaces a smaller one.
		/// </summary>
		internal static void MergeSize(Style target, Style source, bool max)
		{
			if (source == null)
				return;
			if (Larger(target.Height, source.Height, max))
				target.Height = source.Height;
			if (Larger(target.Width, source.Width, max))
				target.Width = source.Width;
		}

		private static bool Larger(Unit old, Unit value, bool max)
		{
			if (value.IsEmpty)
				return false;
			if (old.IsEmpty)
				return true;
			return max && old.Type == value.Type && value.Value > old.Value;
		}

		/// <summary>
		/// Clears every font setting of the style.
		/// </summary>
		internal static void ResetFont(Style style)
		{
			FontInfo font = style.Font;
			font.Names = new string[0];
			font.Size = FontUnit.Empty;
			font.Bold = font.Italic = font.Underline = font.Overline = font.Strikeout = false;
			font.ClearDefaults();
		}

		/// <summary>
		/// The font names as a CSS font-family list.
		/// </summary>
		internal static string GetFontName(FontInfo font)
		{
			return String.Join(",", font.Names);
		}
	}
}
