/*
 * Plain address record implementing IAddress; instances are attached to an order as its shipping
 * or billing address through MeltetoOrder's setters, which store them in object-typed properties.
 */
using Melteto.OrderTrackingInterfaces;

namespace Melteto.Android.OrderTracking
{
    public class MeltetoAddress : IAddress
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
    }
}
