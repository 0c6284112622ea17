/*
 * Declares a subclass of DuplicatesViewModel whose parameterless constructor only calls the base
 * constructor.
 */
namespace GUI.Win.ViewModel
{
    public class DesignTimeDuplicatesViewModel : DuplicatesViewModel
    {
        public DesignTimeDuplicatesViewModel():base() { }
    }
}
