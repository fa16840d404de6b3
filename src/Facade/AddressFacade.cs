/*
 * Forwards address inserts, updates and lookups unchanged to one AddressHelper created with the
 * facade. Each call carries its own connection string, so the facade keeps no connection state and
 * one instance can serve different databases.
 */
using System.Collections.Generic;
using Entity;
using DAL.Helper;

namespace ServiceLink.Facade
{
	public class AddressFacade
	{
		private AddressHelper AddressHelper;

		public AddressFacade()
		{
			this.AddressHelper = new AddressHelper();
		}

		public void Insert(UserAddress address, string connectionString)
		{
			this.AddressHelper.InsertAddress(address, connectionString);
		}
        public void Updateaddress(UserAddress address, string connectionString)
        {
            this.AddressHelper.UpdateAddress(address, connectionString);
        }
        public UserAddress GetaddressByID(int profileID,string con)
        {
            return this.AddressHelper.GetAddressByProfileID(profileID,con);
        }
        public List<AddressType> GetaddressTypes(string con)
        {
            return this.AddressHelper.GetAddressTypes(con);
        }
       
    }
}
