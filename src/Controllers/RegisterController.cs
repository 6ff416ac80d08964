/*
 * Registers a user. When UsrValidator returns an empty string, a User with the hashed password is
 * saved and 201 carries the name passed through Translate.Translit. Validation messages and any
 * exception text are returned with status 404 instead.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ObbeNo.Domain;
using ObbeNo.Models;

namespace ObbeNo.Controllers
{
    public class RegisterController : ApiController
    {
        public HttpResponseMessage Post(UserViewModel user)
        {
            try
            {
                var validatorResult = new UsrValidator().Validate(user);
                if (string.IsNullOrEmpty(validatorResult))
                {
                    var usr = new User
                    {
                        Name = user.Name,
                        Email = user.Email,
                        Password = Crypto.ComputeSha(user.Password)
                    };

                    // The collection initializer adds usr to the Users set of a fresh context, so
                    // SaveChanges inserts it as one new row.
                    using (var ctx = new APIstartEntities { Users = { usr } })
                    {
                        ctx.SaveChanges();
                    }

                    return Request.CreateResponse(HttpStatusCode.Created, Translate.Translit(user.Name));
                }
                else
                {
                    return Request.CreateResponse(HttpStatusCode.NotFound, validatorResult);
                }
            }
            catch (Exception ex)
            {
                // Failures from validation, hashing or the save end here, including a null model,
                // which fails on user.Name; the message and stack trace are both returned.
                return Request.CreateResponse(HttpStatusCode.NotFound, ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }
}
