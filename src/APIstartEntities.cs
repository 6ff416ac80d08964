/*
 * Entity Framework context over the connection string named APIstartEntities, exposing the Users
 * and Html5Css3 tables to the controllers.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace ObbeNo
{
    public class APIstartEntities : DbContext
    {
        public APIstartEntities() : base("name=APIstartEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops the model from being built from these classes by convention, so
            // the connection string must supply it.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<User> Users { get; set; }

        public virtual DbSet<Html5Css3> Html5Css3 { get; set; }
    }
}
