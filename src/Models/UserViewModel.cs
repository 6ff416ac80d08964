/*
 * Holds registration input: name, email, password and a confirmation to compare against it.
 */
namespace ObbeNo.Models
{
    public class UserViewModel
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
    }
}
