/*
 * Names relay configuration modes numbered contiguously from 0 to 16. RelayNo through
 * RelayMin30Min take implicit values 0 to 10, and the explicit Pulse3s = 11 continues that run.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec
{
	public enum InorecRelayConfigurationMode
	{
		RelayNo,
		RelayInactive,
		RelayOnOff,
		RelayToggleSwitch,
		Impulsional1S3,
		Impulsional2S5,
		RelayMin10S,
		RelayMin90S,
		RelayMin3Min,
		RelayMin15Min,
		RelayMin30Min,
		Pulse3s = 11,
		Pulse5s = 12,
		Pulse30s = 13,
		Pulse1m = 14,
		Pulse5m = 15,
		GroupType = 16
	}
}
