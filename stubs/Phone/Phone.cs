// Stand-in for the phone that hosts the app (iOS and Android cannot run here): it plays the
// platform's part for Xamarin.Forms (main thread, timers, animations run to their end, addresses
// opened), prints the screen on top as text and carries out typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using haveibeenpwned;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StubPhone
{
	public class Phone : SynchronizationContext, IPlatformServices
	{
		private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue =
			new BlockingCollection<(SendOrPostCallback, object)>();
		private readonly List<string> _events = new List<string>();
		private readonly List<Action> _taps = new List<Action>();
		private int _operations;
		private Thread _mainThread;
		private Application _app;
		private SearchBar _searchBar;
		private ListView _refreshableList;

		public Phone()
		{
			Device.PlatformServices = this;
			DependencyService.Register<ISystemResourcesProvider, SystemResources>();
			// Every alert is answered at once with true and recorded as a line, where a real
			// platform would show a dialog and wait for the user.
			MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
			{
				_events.Add($"alert: {alert.Title}{(alert.Title == null ? "" : ": ")}{alert.Message}");
				alert.SetResult(true);
			});
		}

		/// <summary>
		/// Creates the app and starts it; returns the first screen.
		/// </summary>
		public string Start()
		{
			return Run(() =>
			{
				_app = new App();
				_app.SendStart();
			});
		}

		/// <summary>
		/// Carries out one typed command and returns what it printed: alerts, opened addresses and
		/// the screen.
		/// </summary>
		public string Command(string line)
		{
			var parts = line.Trim().Split(new[] { ' ' }, 2);
			var argument = parts.Length > 1 ? parts[1] : "";
			var navigation = _app.MainPage.Navigation;
			var number = int.TryParse(argument, out var n) ? n - 1 : -1;
			var tabbed = TopPage() as TabbedPage;
			switch (parts[0])
			{
				case "tab" when tabbed != null && number >= 0 && number < tabbed.Children.Count:
					return Run(() => tabbed.CurrentPage = tabbed.Children[number]);
				case "type" when _searchBar != null:
					return Run(() => _searchBar.Text = argument);
				case "tap" when number >= 0 && number < _taps.Count:
					return Run(_taps[number]);
				case "refresh" when _refreshableList != null:
					return Run(_refreshableList.BeginRefresh);
				case "back" when navigation.ModalStack.Count > 0 || navigation.NavigationStack.Count > 1:
					return Run(() => _ = navigation.ModalStack.Count > 0 ? navigation.PopModalAsync() : navigation.PopAsync());
				default:
					return "not here; commands: tab N, type TEXT, tap N, refresh, back, quit\n";
			}
		}

		private string Run(Action action)
		{
			var previous = Current;
			SetSynchronizationContext(this);
			_mainThread = Thread.CurrentThread;
			try
			{
				action();
				// The command's work is done once nothing is queued, no async call is pending and
				// the page is not busy; enabling new pages may flush their pending alerts.
				do
				{
					while (_queue.TryTake(out var item, _operations > 0 || TopPage().IsBusy ? 30000 : 0))
					{
						item.Callback(item.State);
					}
					EnablePlatform(_app.MainPage);
					_app.MainPage.Navigation.ModalStack.ToList().ForEach(EnablePlatform);
				}
				while (_queue.Count > 0);
			}
			finally
			{
				SetSynchronizationContext(previous);
			}
			var lines = new List<string>(_events);
			_events.Clear();
			PrintScreen(lines);
			return string.Join("\n", lines) + "\n";
		}

		private void EnablePlatform(Page page)
		{
			page.IsPlatformEnabled = true;
			if (page is IPageContainer<Page> container)
			{
				EnablePlatform(container.CurrentPage);
			}
			if (page is TabbedPage tabbed)
			{
				tabbed.Children.ToList().ForEach(EnablePlatform);
			}
		}

		private Page TopPage()
		{
			var page = _app.MainPage.Navigation.ModalStack.LastOrDefault() ?? _app.MainPage;
			return page is NavigationPage navigationPage ? navigationPage.CurrentPage : page;
		}

		private void PrintScreen(List<string> lines)
		{
			_taps.Clear();
			_searchBar = null;
			_refreshableList = null;
			var page = TopPage();
			var toolbarItems = page.ToolbarItems.ToList();
			if (page is TabbedPage tabbed)
			{
				lines.Add("tabs: " + string.Join(" | ", tabbed.Children.Select((child, i) =>
					$"{i + 1} {child.Title}" + (child == tabbed.CurrentPage ? " (current)" : ""))));
				page = tabbed.CurrentPage;
				toolbarItems.AddRange(page.ToolbarItems);
			}
			lines.Add($"=== {page.Title} ===" + (page.IsBusy ? " (busy)" : ""));
			foreach (var item in toolbarItems)
			{
				lines.Add(Tappable(item.Text, ((IMenuItemController)item).Activate));
			}
			if (page is ContentPage contentPage)
			{
				Print(contentPage.Content, lines);
			}
		}

		private string Tappable(string text, Action tap)
		{
			_taps.Add(tap);
			return $"[{_taps.Count}] {text}";
		}

		private void Print(Element element, List<string> lines)
		{
			if (element is VisualElement visual && !visual.IsVisible)
			{
				return;
			}
			var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
			if (tap != null)
			{
				lines.Add(Tappable("(tap here)", () => tap.SendTapped((View)element)));
			}
			switch (element)
			{
				case Label label when !string.IsNullOrEmpty(label.Text):
					lines.Add(label.Text);
					break;
				case Image image:
					lines.Add("image: " + Describe(image.Source));
					break;
				case Button button:
					lines.Add(Tappable(button.Text, () => button.Command?.Execute(button.CommandParameter)));
					break;
				case SearchBar searchBar:
					_searchBar = searchBar;
					lines.Add($"search: [{searchBar.Text}] {searchBar.Placeholder}");
					break;
				case WebView webView:
					lines.Add("web: " + ((webView.Source as HtmlWebViewSource)?.Html ?? (webView.Source as UrlWebViewSource)?.Url));
					break;
				case ListView listView:
					PrintList(listView, lines);
					break;
				case TableView tableView:
					foreach (var section in tableView.Root)
					{
						section.ToList().ForEach(cell => PrintCell(cell, null, lines));
					}
					break;
				default:
					foreach (var child in element.LogicalChildren)
					{
						Print(child, lines);
					}
					break;
			}
		}

		private void PrintList(ListView listView, List<string> lines)
		{
			if (listView.IsPullToRefreshEnabled)
			{
				_refreshableList = listView;
			}
			ITemplatedItemsList<Cell> items = listView.TemplatedItems;
			if (!listView.IsGroupingEnabled)
			{
				items.ToList().ForEach(cell => PrintCell(cell, listView, lines));
				return;
			}
			for (var i = 0; i < items.Count; i++)
			{
				var group = items.GetGroup(i);
				lines.Add("## " + ((TextCell)group.HeaderContent).Text);
				group.ToList().ForEach(cell => PrintCell(cell, listView, lines));
			}
		}

		/// <summary>
		/// A list's cell is tapped by selecting its item; a table's text cell by its command.
		/// </summary>
		private void PrintCell(Cell cell, ListView listView, List<string> lines)
		{
			var text = cell is TextCell textCell ? textCell.Text + (string.IsNullOrEmpty(textCell.Detail) ? "" : " | " + textCell.Detail)
				: cell is EntryCell entryCell ? $"{entryCell.Label}: {entryCell.Text}"
				: "";
			if (listView != null)
			{
				var item = cell.BindingContext;
				text = Tappable(text, () => listView.SelectedItem = item);
			}
			else if (cell is TextCell commandCell && commandCell.Command != null)
			{
				text = Tappable(text, () => commandCell.Command.Execute(commandCell.CommandParameter));
			}
			if (text != "")
			{
				lines.Add(text);
			}
			if (cell is ImageCell imageCell)
			{
				lines.Add("image: " + Describe(imageCell.ImageSource));
			}
			if (cell is ViewCell viewCell)
			{
				Print(viewCell.View, lines);
			}
		}

		private static string Describe(ImageSource source)
		{
			return (source as UriImageSource)?.Uri.ToString() ?? (source as FileImageSource)?.File;
		}

		public override void Post(SendOrPostCallback callback, object state)
		{
			_queue.Add((callback, state));
		}

		public override void OperationStarted()
		{
			Interlocked.Increment(ref _operations);
		}

		public override void OperationCompleted()
		{
			Interlocked.Decrement(ref _operations);
		}

		public bool IsInvokeRequired => Thread.CurrentThread != _mainThread;

		/// <summary>
		/// Always reports Android, so platform checks such as the About page's store link take the
		/// Android branch on every run.
		/// </summary>
		public string RuntimePlatform => Device.Android;

		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread(Action action)
		{
			Post(state => action(), null);
		}

		public Ticker CreateTicker()
		{
			return new InstantTicker();
		}

		public Assembly[] GetAssemblies()
		{
			return AppDomain.CurrentDomain.GetAssemblies();
		}

		public string GetHash(string input)
		{
			return input.GetHashCode().ToString("x");
		}

		/// <summary>
		/// Returns GetHash's hex of string.GetHashCode, not an MD5 digest as a real platform would.
		/// </summary>
		public string GetMD5Hash(string input)
		{
			return GetHash(input);
		}

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			// Every named font size is 14, unlike a real platform, where the size depends on the
			// name.
			return 14;
		}

		public Color GetNamedColor(string name)
		{
			// Every named colour comes back as Color.Default.
			return Color.Default;
		}

		public void OpenUriAction(Uri uri)
		{
			_events.Add("open: " + uri);
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Task.Delay(interval).ContinueWith(_ => BeginInvokeOnMainThread(() =>
			{
				if (callback())
				{
					StartTimer(interval, callback);
				}
			}));
		}

		/// <summary>
		/// Empty body: the app keeps running, where a real platform would quit it.
		/// </summary>
		public void QuitApplication()
		{
		}

		public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			// Throws for every address, so no image stream ever loads.
			throw new NotSupportedException("The phone stand-in loads no images.");
		}

		public IIsolatedStorageFile GetUserStoreForApplication()
		{
			return new EmptyStore();
		}

		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
		{
			// Every view measures as zero size, so layout gets no real dimensions.
			return new SizeRequest(Size.Zero);
		}

		/// <summary>
		/// Runs every animation to its end on the next turn of the main thread.
		/// </summary>
		private class InstantTicker : Ticker
		{
			protected override void EnableTimer()
			{
				// Each animation jumps straight to its end on the next main-thread turn instead of
				// stepping frame by frame, so FadeTo finishes at once.
				Device.BeginInvokeOnMainThread(SendFinish);
			}

			protected override void DisableTimer()
			{
			}
		}

		/// <summary>
		/// Images are printed by their source and never loaded, so nothing is ever cached here.
		/// </summary>
		private class EmptyStore : IIsolatedStorageFile
		{
			public Task CreateDirectoryAsync(string path) => Task.CompletedTask;
			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(true);
			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new System.IO.FileNotFoundException(path);
			public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access) => throw new System.IO.FileNotFoundException(path);
			public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share) => throw new System.IO.FileNotFoundException(path);
		}

		private class SystemResources : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources()
			{
				return new ResourceDictionary();
			}
		}
	}
}
