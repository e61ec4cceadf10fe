/*
 * A MAUI content page whose layout and controls come entirely from its paired XAML markup.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using Mimelin.Client.Mobile.ViewModels;

using CommunityToolkit.Mvvm.ComponentModel;

namespace Mimelin.Client.Mobile.Pages.News;

public partial class ArticlePage : ContentPage
{
	public ArticlePage()
	{
		// Builds the XAML-declared controls; named elements stay null until this call runs.
		InitializeComponent();
	}
}
