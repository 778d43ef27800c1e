// The phone's display: draws the pages on screen as text, one visible element a line in layout order,
// and numbers what the user can touch, keeping for each number what touching it does (as Android's
// renderers would: clicks, typed text, picked values, row taps, alert buttons).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Galberio.Forms.Controls;
using Refractored.XamForms.PullToRefresh;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace ThermostatApp.Phone
{
	class ScreenText
	{
		public class Target
		{
			public bool InDialog, Disabled;
			public Action Tap = () => throw new ArgumentException("that cannot be tapped");
			public Action<string> Type = value => throw new ArgumentException("that takes no text");
			public Action<string> Set = value => throw new ArgumentException("that has no value to set");
		}

		readonly StringBuilder text = new StringBuilder();
		bool inRow;

		public List<Target> Targets { get; } = new List<Target>();

		public string Text => text.ToString();

		/// <summary>Draws the screen; runs on the UI thread.</summary>
		public static ScreenText Render()
		{
			var screen = new ScreenText();
			var flyout = Application.Current?.MainPage as FlyoutPage;
			foreach (var page in Showing())
			{
				screen.Line("== " + (page == flyout?.Flyout ? "menu" : string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title) + " ==");
				screen.View((page as ContentPage)?.Content);
			}
			var dialog = Platform.Dialogs.LastOrDefault();
			if (dialog != null)
				screen.Dialog(dialog);
			return screen;
		}

		/// <summary>The pages on screen: the side menu while it is open, and the current page of the detail.</summary>
		public static IEnumerable<Page> Showing()
		{
			var main = Application.Current?.MainPage;
			return main == null ? Enumerable.Empty<Page>() : Showing(main);
		}

		static IEnumerable<Page> Showing(Page page)
		{
			switch (page)
			{
				case FlyoutPage flyout:
					return (flyout.IsPresented ? Showing(flyout.Flyout) : Enumerable.Empty<Page>()).Concat(Showing(flyout.Detail));
				case NavigationPage navigation:
					return Showing(navigation.CurrentPage);
				default:
					return new[] { page };
			}
		}

		void Line(string line) => text.Append(inRow ? "  " : "").Append(line).Append('\n');

		Target Number(VisualElement element, string label)
		{
			var target = new Target { Disabled = element != null && !element.IsEnabled };
			Targets.Add(target);
			Line("[" + Targets.Count + "] " + label + (target.Disabled ? " (disabled)" : ""));
			return target;
		}

		void View(View view)
		{
			if (view == null || !view.IsVisible)
				return;
			if (IsA(view, "ThermostatApp.Controls.LoadingControl"))
			{
				Line("(busy)");
				return;
			}
			var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
			if (taps.Count > 0)
			{
				var caption = IsA(view, "ThermostatApp.Controls.ImgButton")
					? "button " + view.GetType().GetProperty("NormalImg").GetValue(view)
					: "tap " + string.Join(" ", Texts(view, null));
				// On Android the tap handler fires only the TapGestureRecognizers whose
				// NumberOfTapsRequired equals the count of taps made. Here one tap sends Tapped to
				// every recognizer on the view, double-tap ones included.
				Number(view, caption).Tap = () => taps.ForEach(t => t.SendTapped(view));
				return;
			}
			var renderer = (IElementController)view;
			switch (view)
			{
				case Label label:
					if (!inRow && !string.IsNullOrWhiteSpace(TextOf(label)))
						Line(TextOf(label));
					break;
				case Button button:
					var caption = string.IsNullOrEmpty(button.Text) ? NamedBy(button) : " " + button.Text;
					// On Android the button renderer also raises Pressed and Released from
					// touches. Here only Clicked is raised, so handlers of those two never run.
					Number(button, "button" + caption).Tap = () => ((IButtonController)button).SendClicked();
					break;
				case Entry entry:
					var shownText = entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text;
					var invalid = view.GetType().GetProperty("IsValid")?.GetValue(view) as bool? == false;
					// On Android the Entry renderer pushes each keystroke as its own Text change,
					// and its EditText enforces MaxLength and the keyboard's input type. Here the
					// whole typed value replaces Text in one change, with neither limit applied.
					Number(entry, "entry \"" + entry.Placeholder + "\" = " + shownText + (invalid ? " (red)" : "")).Type =
						value => renderer.SetValueFromRenderer(Entry.TextProperty, value);
					break;
				case Checkbox checkbox:
					var box = Number(checkbox, "checkbox" + NamedBy(checkbox) + ": " + (checkbox.Checked ? "on" : "off"));
					box.Tap = () => checkbox.Checked = !checkbox.Checked;
					box.Set = value => checkbox.Checked = OnOff(value);
					break;
				case Switch toggle:
					var flip = Number(toggle, "switch" + NamedBy(toggle) + ": " + (toggle.IsToggled ? "on" : "off"));
					flip.Tap = () => renderer.SetValueFromRenderer(Switch.IsToggledProperty, !toggle.IsToggled);
					flip.Set = value => renderer.SetValueFromRenderer(Switch.IsToggledProperty, OnOff(value));
					break;
				case Picker picker:
					var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "-";
					Number(picker, "picker " + picker.Title + ": " + selected + " (" + string.Join(" | ", picker.Items) + ")").Set = value =>
					{
						var index = picker.Items.IndexOf(value);
						if (index < 0)
							throw new ArgumentException("the picker has no item " + value);
						renderer.SetValueFromRenderer(Picker.SelectedIndexProperty, index);
					};
					break;
				case TimePicker time:
					Number(time, "time " + time.Time.ToString(@"hh\:mm")).Set =
						value => renderer.SetValueFromRenderer(TimePicker.TimeProperty, TimeSpan.ParseExact(value, @"hh\:mm", null));
					break;
				case DatePicker date:
					Number(date, "date " + date.Date.ToString("yyyy-MM-dd")).Set =
						value => renderer.SetValueFromRenderer(DatePicker.DateProperty, DateTime.ParseExact(value, "yyyy-MM-dd", null));
					break;
				case ListView list:
					List(list);
					break;
				case PullToRefreshLayout pull:
					if (pull.IsPullToRefreshEnabled)
						Number(pull, "pull to refresh" + (pull.IsRefreshing ? " (refreshing)" : "")).Tap = () =>
						{
							pull.IsRefreshing = true;
							if (pull.RefreshCommand?.CanExecute(null) == true)
								pull.RefreshCommand.Execute(null);
						};
					View(pull.Content);
					break;
				default:
					foreach (var child in Children(view))
						View(child);
					break;
			}
		}

		void List(ListView list)
		{
			var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			if (!list.IsGroupingEnabled)
			{
				for (int i = 0; i < items.Count; i++)
				{
					var (index, cell) = (i, items[i]);
					Row(list, cell, () => list.NotifyRowTapped(index, cell));
				}
				return;
			}
			for (int g = 0; g < items.Count; g++)
			{
				var group = items.GetGroup(g);
				Line("-- " + TextOf(group.HeaderContent) + " --");
				for (int i = 0; i < group.Count; i++)
				{
					var (groupIndex, index, cell) = (g, i, group[i]);
					Row(list, cell, () => list.NotifyRowTapped(groupIndex, index, cell));
				}
			}
		}

		void Row(ListView list, Cell cell, Action tap)
		{
			var selected = list.SelectedItem != null && list.SelectedItem == cell.BindingContext;
			Number(list, "row " + TextOf(cell) + (selected ? " (selected)" : "")).Tap = tap;
			inRow = true;
			View((cell as ViewCell)?.View);
			inRow = false;
		}

		void Dialog(object dialog)
		{
			if (dialog is AlertArguments alert)
			{
				Line("-- alert: " + alert.Title + " --");
				if (!string.IsNullOrEmpty(alert.Message))
					Line(alert.Message);
				if (alert.Accept != null)
					DialogButton(dialog, alert.Accept, () => alert.SetResult(true));
				DialogButton(dialog, alert.Cancel, () => alert.SetResult(false));
			}
			else if (dialog is ActionSheetArguments sheet)
			{
				Line("-- " + sheet.Title + " --");
				foreach (var button in sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null))
					DialogButton(dialog, button, () => sheet.SetResult(button));
			}
		}

		void DialogButton(object dialog, string caption, Action answer)
		{
			var target = Number(null, "button " + caption);
			target.InDialog = true;
			target.Tap = () =>
			{
				Platform.Dialogs.Remove(dialog);
				answer();
			};
		}

		static IEnumerable<View> Children(View view)
		{
			switch (view)
			{
				case ContentView content:
					return new[] { content.Content };
				case ScrollView scroll:
					return new[] { scroll.Content };
				case Grid grid:
					return grid.Children.OrderBy(Grid.GetRow).ThenBy(Grid.GetColumn);
				case Layout<View> layout:
					return layout.Children;
				default:
					return Enumerable.Empty<View>();
			}
		}

		/// <summary>The view and its visible descendants, in layout order.</summary>
		static IEnumerable<View> Visible(View view)
		{
			if (view == null || !view.IsVisible)
				return Enumerable.Empty<View>();
			return new[] { view }.Concat(Children(view).SelectMany(Visible));
		}

		static IEnumerable<string> Texts(View view, View except)
			=> Visible(view).Where(v => v != except).OfType<Label>().Select(TextOf).Where(t => !string.IsNullOrWhiteSpace(t));

		/// <summary>A control without text of its own is named by the texts beside it in its parent Grid, or else by the images there.</summary>
		static string NamedBy(View view)
		{
			var parent = view.Parent as Grid;
			var texts = Texts(parent, view).ToList();
			if (texts.Count == 0)
				texts = Visible(parent).OfType<Image>().Select(i => (i.Source as FileImageSource)?.File).Where(f => f != null).ToList();
			return texts.Count == 0 ? "" : " " + string.Join(" ", texts);
		}

		static string TextOf(Label label)
			=> (label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text)?.Replace('\n', ' ');

		static string TextOf(Cell cell)
		{
			switch (cell)
			{
				case ViewCell view:
					return string.Join(" | ", Texts(view.View, null));
				case TextCell text:
					return string.Join(" | ", new[] { text.Text, text.Detail }.Where(t => !string.IsNullOrEmpty(t)));
				default:
					return "";
			}
		}

		static bool OnOff(string value) => value == "on" || (value == "off" ? false : throw new ArgumentException("on or off"));

		static bool IsA(object o, string typeName)
		{
			for (var type = o.GetType(); type != null; type = type.BaseType)
				if (type.FullName == typeName)
					return true;
			return false;
		}
	}
}
