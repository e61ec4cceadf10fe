namespace Mimelin.Client.Mobile.ViewModels;

/// <summary>
/// A view model that NavigationService can open.
/// </summary>
public interface IViewModel
{
}

/// <summary>
/// A view model that NavigationService opens with a parameter of this type.
/// </summary>
public interface IViewModel<TParameter>
{
}
