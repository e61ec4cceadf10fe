using CommunityToolkit.Mvvm.Input;

namespace Mimelin.Client.Mobile.ViewModels
{
    /// <summary>
    /// <see cref="BaseViewModel"/> class that corresponds to CONTRACTED PLANS VIEWMODEL
    /// </summary>
    public class ContractedPlansViewModel : BaseViewModel
    {
        /// <summary>
        /// Constructor that initialize <see cref="ContractedPlansViewModel"/>
        /// </summary>
        public ContractedPlansViewModel()
        {
        }
    }
}
