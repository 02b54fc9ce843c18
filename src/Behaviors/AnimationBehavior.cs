/*
 * Drives a view's visibility from the bindable IsSelected property. When it turns true, a hidden
 * view is made visible at opacity 0 and fades to 1 over 250 ms; when it turns false, the view
 * hides at once. The behavior copies the view's BindingContext on attach and again whenever it
 * changes, so a binding on IsSelected resolves against the same data as the view. Update returns
 * early while no view is attached.
 */
using System;
using Xamarin.Forms;

namespace haveibeenpwned.Behaviors
{
	/// <summary>
	/// Shows its view with a fade-in while IsSelected is true and hides it otherwise.
	/// </summary>
	public class AnimationBehavior : Behavior<View>
	{
		public static readonly BindableProperty IsSelectedProperty =
			BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(AnimationBehavior), false,
				propertyChanged: (bindable, oldValue, newValue) => ((AnimationBehavior)bindable).Update());

		private View _view;

		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}

		protected override void OnAttachedTo(View view)
		{
			base.OnAttachedTo(view);
			_view = view;
			view.BindingContextChanged += OnViewBindingContextChanged;
			BindingContext = view.BindingContext;
			Update();
		}

		protected override void OnDetachingFrom(View view)
		{
			view.BindingContextChanged -= OnViewBindingContextChanged;
			_view = null;
			base.OnDetachingFrom(view);
		}

		private void OnViewBindingContextChanged(object sender, EventArgs e)
		{
			BindingContext = _view.BindingContext;
		}

		private void Update()
		{
			if (_view == null)
			{
				return;
			}
			// A view that is already visible keeps its opacity, so setting true again starts no
			// second fade.
			if (IsSelected && !_view.IsVisible)
			{
				_view.Opacity = 0;
				_view.IsVisible = true;
				_view.FadeTo(1, 250);
			}
			else if (!IsSelected)
			{
				_view.IsVisible = false;
			}
		}
	}
}
