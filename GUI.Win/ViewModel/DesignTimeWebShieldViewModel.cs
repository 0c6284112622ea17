/*
 * Subclasses WebShieldViewModel only to give its protected constructor a public form, so instances
 * can be made outside the Instance singleton.
 */
using GetText;
using Utilizr;
namespace GUI.Win.ViewModel
{
    public class DesignTimeWebShieldViewModel : WebShieldViewModel
    {
        public DesignTimeWebShieldViewModel() : base()
        {

        }
    }
}
