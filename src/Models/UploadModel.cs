/*
 * Posted upload data; the controller copies only Category and Information, ignoring Id.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace ObbeNo.Models
{
    public class UploadModel
    {
        public int Id { get; set; }
        public string Category { get; set; }
        public string Information { get; set; }
    }
}
