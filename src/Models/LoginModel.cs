/*
 * Email and plain-text password posted to the login endpoint.
 */
namespace ObbeNo.Models
{
    public class LoginModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
