/*
 * A member as search results and contact tiles carry it; Photo is a nested object holding only a
 * URL.
 */
using System;

namespace IxdeRix.Greetd.ApiClient.Models
{
    public class Contact
    {
        public Guid Id { get; set; }

        public string GivenName { get; set; }

        public string Surname { get; set; }

        public string JobTitle { get; set; }

        public Photo Photo { get; set; }
    }

    public class Photo
    {
        public string Url { get; set; }
    }
}
