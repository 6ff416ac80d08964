/*
 * Gathers registration errors into one comma-joined string; an empty result means every check
 * passed.
 */
using System;
using System.Net.Mail;
using System.Text.RegularExpressions;
using ObbeNo.Models;

namespace ObbeNo.Domain
{
    public class UsrValidator
    {
        public string Validate(UserViewModel user)
        {
            var res = "";
            if (string.IsNullOrEmpty(user.Name) || user.Name.Length < 3)
            {
                res += "Введите логин,";
            }

            // A null email skips the format check entirely and so passes.
            if (user.Email != null)
            {
                var regEmailChk = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
                if (regEmailChk.IsMatch(user.Email) == false)
                {
                    res += " Введите корректно Email,";
                }
            }

            // string.Compare treats two nulls as equal, so a missing password with a missing
            // confirmation passes.
            if (string.Compare(user.Password, user.ConfirmPassword) != 0)
            {
                res += " Пароли не совпадают,";
            }

            // Removes the trailing comma left by the last message added.
            return res.TrimEnd(',');
        }
    }
}
