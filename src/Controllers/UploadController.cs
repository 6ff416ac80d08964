/*
 * Stores the posted category and information as a new Html5Css3 row, but only when the category
 * query value is 1.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ObbeNo.Models;

namespace ObbeNo.Controllers
{
    public class UploadController : ApiController
    {
        public HttpResponseMessage Post(UploadModel uploadModel, int category)
        {
            using (var ctx = new APIstartEntities())
            {
                if (category == 1)
                {
                    ctx.Html5Css3.Add(new Html5Css3
                    {
                        Category = uploadModel.Category,
                        Information = uploadModel.Information
                    });
                    ctx.SaveChanges();
                }

                // Status 201 with the model's Category is returned for every category value,
                // including those where nothing was saved.
                return Request.CreateResponse(HttpStatusCode.Created, uploadModel.Category);
            }
        }
    }
}
