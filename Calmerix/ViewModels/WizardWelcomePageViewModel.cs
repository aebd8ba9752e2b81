/*
 * The wizard's welcome page: it passes null to the base constructor, shows the localized welcome
 * title and always reports itself valid.
 */
namespace Calmerix.ViewModels
{
    public class WizardWelcomePageViewModel : WizardViewModelBase
    {
        public WizardWelcomePageViewModel()
            : base(null)
        {
        }

        public override string DisplayName
        {
            get
            {
                return Strings.PageDisplayName_Welcome;
            }
        }

        internal override bool IsValid()
        {
            // The page has no input to check, so validation always succeeds.
            return true;
        }
    }
} // end namespace
