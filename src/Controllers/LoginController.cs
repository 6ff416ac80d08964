/*
 * Checks posted credentials against stored users. The password is hashed with Crypto.ComputeSha
 * and compared with the stored value. A match returns the user's name passed through
 * Translate.Translit with status 200, and no match returns 400 with a fixed message.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ObbeNo.Domain;
using ObbeNo.Models;

namespace ObbeNo.Controllers
{
    public class LoginController : ApiController
    {
        public HttpResponseMessage Post(LoginModel loginModel)
        {
            using (var ctx = new APIstartEntities())
            {
                var pass = Crypto.ComputeSha(loginModel.Password);
                HttpResponseMessage resp;
                var user = ctx.Users.Where(u => u.Email == loginModel.Email && u.Password == pass);
                // Any and First each run their own query. If rows share an email and hash, the
                // name comes from whichever row the database returns first.
                if (user.Any())
                {
                    var username = Translate.Translit(user.First().Name);
                    resp = Request.CreateResponse(HttpStatusCode.OK, username);
                }
                else
                {
                    resp = Request.CreateResponse(HttpStatusCode.BadRequest, "Вы ввели неправильный email или пароль");
                }

                return resp;
            }
        }
    }
}
