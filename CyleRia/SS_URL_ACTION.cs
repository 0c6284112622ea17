/*
 * Two URL action values: NONE, the default zero, and renewal.
 */
namespace CyleRia {
    public enum SS_URL_ACTION {
        NONE,
        renewal
    }
}
