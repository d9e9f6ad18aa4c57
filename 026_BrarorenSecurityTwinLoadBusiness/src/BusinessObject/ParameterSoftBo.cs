/*
 * Software parameters: base and catalog version strings plus a login and password under a Guid Id,
 * all publicly settable. The four-argument constructor generates a new Guid and delegates to the
 * five-argument one.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public class ParameterSoftBo
    {
        public Guid Id { get; set; }
        public string BaseVersion { get; set; }
        public string CatalogVersion { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }

        public ParameterSoftBo(Guid id, string baseVersion, string catalogVersion, string login, string password)
        {
	        Id = id;
	        BaseVersion = baseVersion;
	        CatalogVersion = catalogVersion;
	        Login = login;
	        Password = password;
        }

        public ParameterSoftBo(string baseVersion, string catalogVersion, string login, string password)
             : this(Guid.NewGuid(), baseVersion, catalogVersion, login, password)
        {

        }
    }
}
