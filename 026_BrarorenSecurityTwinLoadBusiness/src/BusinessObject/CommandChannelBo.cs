/*
 * A command channel belonging to an installation and classified by a TypeCommandDevice and a
 * TypeCommandChannel value. Id, Name and DateLastLogin stay settable after construction, while
 * InstallationId and both type values can only be set by a constructor. The five-argument
 * constructor generates a new Guid and delegates to the six-argument one, which takes an explicit
 * Id.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public class CommandChannelBo
    {
        public Guid Id { get; set; }
        public Guid InstallationId { get; private set; }
        public TypeCommandDevice TypeCommandDevice { get; private set; }
        public TypeCommandChannel TypeCommandChannel { get; private set; }
        public string Name { get; set; }
        public DateTime DateLastLogin { get; set; }

        public CommandChannelBo(Guid id, Guid installationId, TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel, string name, DateTime dateLastLogin)
        {
	        Id = id;
	        InstallationId = installationId;
	        TypeCommandDevice = typeCommandDevice;
	        TypeCommandChannel = typeCommandChannel;
	        Name = name;
	        DateLastLogin = dateLastLogin;
        }

        public CommandChannelBo(Guid installationId, TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel, string name, DateTime dateLastLogin) 
            : this(Guid.NewGuid(), installationId, typeCommandDevice, typeCommandChannel, name, dateLastLogin)
        {

        }
    }
}
