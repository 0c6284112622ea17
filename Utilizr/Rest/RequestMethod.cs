namespace Utilizr.Rest
{
    public enum RequestMethod
    {
        /// <summary>
        /// The member name is sent as the HTTP method, so each name must be a valid method that
        /// takes a body.
        /// </summary>
        POST
    }
}
