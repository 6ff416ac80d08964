/*
 * Stored category with its information text, keyed by Id.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace ObbeNo
{
    public class Html5Css3
    {
        public int Id { get; set; }
        public string Category { get; set; }

        public string Information { get; set; }
    }
}
