/*
 * Steps the selection of a Selector up or down with two repeat buttons taken from its template,
 * keeping SelectedIndex within the item range.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ALMETO.Controls
{
	[TemplatePart(Name = SpinUpButtonPartName, Type = typeof(RepeatButton))]
	[TemplatePart(Name = SpinDownButtonPartName, Type = typeof(RepeatButton))]
	public class ButtonSpinner : Selector
	{
		public const string SpinUpButtonPartName = "PART_SpinUpButton";
		public const string SpinDownButtonPartName = "PART_SpinDownButton";
		RepeatButton _spinUpButton;
		RepeatButton _spinDownButton;

		static ButtonSpinner()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonSpinner), new FrameworkPropertyMetadata(typeof(ButtonSpinner)));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The template must supply both parts as RepeatButton, because the casts and event
			// hookups here assume that both exist.
			_spinUpButton = (RepeatButton)GetTemplateChild(SpinUpButtonPartName);
			_spinDownButton = (RepeatButton)GetTemplateChild(SpinDownButtonPartName);
			_spinUpButton.Click += OnSpinUpButtonClick;
			_spinDownButton.Click += OnSpinDownButtonClick;
		}

		void OnSpinUpButtonClick(object sender, RoutedEventArgs e)
		{
			// With 5 items at index 4, up does nothing. With no selection (-1), up moves to 0,
			// while the down handler does nothing.
			if (SelectedIndex < Items.Count - 1)
				SelectedIndex++;
		}

		void OnSpinDownButtonClick(object sender, RoutedEventArgs e)
		{
			if (SelectedIndex > 0)
				SelectedIndex--;
		}
	}
}
