/*
 * Reads and writes user_addresses rows and lists address_types, each method running one SQL
 * statement through SqlHelper; insert and update take their parameter values from the UserAddress
 * properties of the same names.
 */
#region NameSpaces

using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Profiles' addresses (table user_addresses).</summary>
    public class AddressHelper
    {
        public void InsertAddress(UserAddress address, string connectionString)
        {
            // addressID and dateCreated are not written here, and isDefault is stored as given
            // without touching the profile's other addresses.
            SqlHelper.Execute(connectionString, @"INSERT INTO user_addresses (profileID, addressTypeID, address, street, area, cityID,
                countryID, postalCode, latitude, longitude, isDefault) VALUES (@profileID, @addressTypeID, @address, @street, @area,
                @cityID, @countryID, @postalCode, @latitude, @longitude, @isDefault)", address);
        }

        /// <summary>Updates the address with the given addressID (its profile stays).</summary>
        public void UpdateAddress(UserAddress address, string connectionString)
        {
            // Setting isDefault here leaves it set on the profile's other addresses, so several
            // can be flagged; GetAddressByProfileID then picks the newest flagged one.
            SqlHelper.Execute(connectionString, @"UPDATE user_addresses SET addressTypeID = @addressTypeID, address = @address,
                street = @street, area = @area, cityID = @cityID, countryID = @countryID, postalCode = @postalCode,
                latitude = @latitude, longitude = @longitude, isDefault = @isDefault WHERE addressID = @addressID", address);
        }

        /// <summary>The profile's default address, else its newest; null when it has none.</summary>
        public UserAddress GetAddressByProfileID(int profileID, string con)
        {
            // Example: address 5 (default, older) and address 7 (not default, newer) give 5; with
            // no default, equal dateCreated values fall to the higher addressID.
            return SqlHelper.Single<UserAddress>(con, @"SELECT * FROM user_addresses WHERE profileID = @profileID
                ORDER BY isDefault DESC, dateCreated DESC, addressID DESC LIMIT 1", new { profileID });
        }

        public List<AddressType> GetAddressTypes(string con)
        {
            return SqlHelper.Query<AddressType>(con, "SELECT * FROM address_types ORDER BY addressTypeID");
        }
    }
}
