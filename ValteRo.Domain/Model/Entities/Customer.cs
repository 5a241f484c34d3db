/*
 * Customer entity with an integer key, first and last names and a last-update timestamp; SiteTest
 * expects LastUpdatedOn to advance on a later home page visit.
 */
using System;

namespace ValteRo.Domain.Model.Entities
{
    public class Customer : EntityBase
    {
        public int CustomerID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime LastUpdatedOn { get; set; }
    }
}
