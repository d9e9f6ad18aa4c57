/*
 * Pairs installations with their clients and removes either side together with its links, built on
 * three services: installations, clients, and the link records joining them. Reads start from
 * installations or from link records and then resolve the other side by lists of ids. Removals
 * delete the link records before the owning entity, and can also delete the entities on the other
 * side. In FindAll and the two remove methods, exceptions from the three services are logged and
 * wrapped in InstallationClientServiceException. The instance owns the three services: Dispose
 * disposes each one and clears its field, so no method should be called afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// Implantation of the InstallationClientService interface
    /// </summary>
    public class InstallationClientService : IInstallationClientService
    {
        // Log initialization
        protected static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");

        #region attributes
        /// <summary>
        /// Injected through the constructor, never null until Dispose clears it; used to read and
        /// remove installations.
        /// </summary>
        private IInstallationService m_InstallationService;
        /// <summary>
        /// Injected client service used to resolve contact ids from link records and to remove
        /// clients; cleared by Dispose.
        /// </summary>
        private IClientService m_ClientService;
        /// <summary>
        /// Injected service for the link records (installation id plus contact id) that connect an
        /// installation to a client; every read and every cascade in this class goes through it.
        /// </summary>
        private IInstallationRContactService m_InstallationRContactService;

        /// <summary>
        /// Guards Dispose so the owned services are disposed at most once, however many times
        /// Dispose is called.
        /// </summary>
        private bool m_Disposed = false;
        #endregion

        #region constructors
        /// <summary>
        /// The default constructor
        /// </summary>
        /// <param name="installationService">The installation service</param>
        /// <param name="clientService">The client service</param>
        /// <param name="installationContactService">The installation contact service</param>
        public InstallationClientService(IInstallationService installationService, IClientService clientService, IInstallationRContactService installationContactService)
        {
            #region Check parameters
            // Each parameter is checked in turn and the first null one is logged and thrown, so a
            // call with several nulls reports only the first of them.
            if (installationService == null)
            {
                string errorMessage = this.GetType().Name + " - Method InstallationClientService - The parameter 'installationService' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }
            if (clientService == null)
            {
                string errorMessage = this.GetType().Name + " - Method InstallationClientService - The parameter 'clientService' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("clientService", "The parameter 'clientService' is null");
            }
            if (installationContactService == null)
            {
                string errorMessage = this.GetType().Name + " - Method InstallationClientService - The parameter 'installationContactService' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installationContactService", "The parameter 'installationContactService' is null");
            }
            #endregion

            // From here the instance owns these services and disposes them in Dispose, so they
            // should not be shared with code that outlives this object.
            m_InstallationService = installationService;
            m_ClientService = clientService;
            m_InstallationRContactService = installationContactService;
        }
        #endregion

        #region IInstallationAndClientService Members

        /// <summary>
        /// Finds all <see cref="InstallationClientBo"/> from the data source.
        /// </summary>
        /// <returns>The list of all <see cref="InstallationClientBo"/> found.</returns>
        public IList<InstallationClientBo> FindAll()
        {
            // Reassigned to a fresh list before any branch, so the method never returns null: it
            // either returns a list or throws.
            IList<InstallationClientBo> installationClientList = null;
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - FindAll called.");
            }

            try
            {
                // All installations are loaded first; links and clients are then fetched in two
                // batch calls instead of one lookup per installation.
                IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationBo> installations = m_InstallationService.FindAll();
                IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo> installationContactList = null;
                IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.ClientBo> clients = null;

                // Created before the emptiness check, so a null or empty installation list yields
                // an empty result rather than null.
                installationClientList = new List<InstallationClientBo>();

                // Skipping this block when there are no installations also avoids calling the link
                // service with an empty id list.
                if (installations != null && installations.Any())
                {
                    // Get all the contact ids of the founded installations
                    // Get the founded installationRContact
                    installationContactList = m_InstallationRContactService.FindByInstallationIds(installations.Select(x => x.Id).ToList());

                    // If installation contact are found
                    if(installationContactList != null && installationContactList.Count > 0)
                    {
                        // Get all the contacts corresponding to the Ids
                        clients = m_ClientService.FindByIds(installationContactList.Select(x => x.ContactId).ToList());
                    }

                    // Create the link between the founded Installation and client
                    foreach (Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationBo installationAssociated in installations)
                    {
                        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.ClientBo clientAssociated = null;
                        // If installation contact are found
                        if (installationContactList != null && installationContactList.Count > 0)
                        {
                            // Collects the contact ids linked to this installation; for example
                            // links (I1,C1), (I1,C2), (I2,C3) give [C1, C2] for installation I1.
                            List<Guid> matchContactsId = installationContactList.Where(x => x.InstallationId == installationAssociated.Id).Select<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo, Guid>(irc => irc.ContactId).ToList();
                            // If the 'founded client' list is not null
                            if (clients != null && matchContactsId.Any())
                            {
                                // Try to found a client associated to the installation
                                clientAssociated = clients.FirstOrDefault(x => matchContactsId.Contains(x.Id));
                            }
                        }

                        // Every installation produces exactly one pair in the order FindAll
                        // returned them; the client side is null when no link or matching client
                        // was found.
                        installationClientList.Add(new InstallationClientBo(installationAssociated, clientAssociated));
                    }
                }

            }
            catch (InstallationRContactServiceException installationRContactServiceException)
            {
                // The message includes the runtime type name, and the original exception is kept
                // as the inner exception so callers see one exception type from this layer.
                string errorMessage = this.GetType().Name + " - Method FindAll - An installationRContact service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, installationRContactServiceException);
            }
            catch (ClientServiceException clientServiceException)
            {
                // Same wrapping as above; ArgumentNullException and any other exception type are
                // not caught here and propagate unchanged.
                string errorMessage = this.GetType().Name + " - Method FindAll - A client service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, clientServiceException);
            }
            catch (InstallationServiceException installationServiceException)
            {
                // Placed last, but each service exception type gets its own handler and message,
                // so which of the three services failed stays visible in the log.
                string errorMessage = this.GetType().Name + " - Method FindAll - An installation service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, installationServiceException);
            }

            return installationClientList;
        }

        /// <summary>
        /// Find the <see cref="InstallationClientBo"/> associated to the specified client
        /// </summary>
        /// <param name="clientBo">The client</param>
        /// <returns>The list of InstallationClientBo</returns>
        public IList<InstallationClientBo> FindClientInstallations(Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.ClientBo clientBo)
        {
            // Produces one pair per link record of the client, so a client linked to three
            // installations yields three entries. Exceptions here are not wrapped.
            IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo> installationContactList = m_InstallationRContactService.FindByClientIds(new List<Guid> { clientBo.Id });

            List<InstallationClientBo> installationClientBoList = new List<InstallationClientBo>();

            foreach (Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo installationRContactBo in installationContactList)
            {
                // Each link costs two further lookups (installation and client) inside the
                // converter, so the call count grows with the number of links.
                installationClientBoList.Add(ConvertInstallationRContactBoToInstallationClientBo(installationRContactBo));
            }

            return installationClientBoList;
        }


        /// <summary>
        /// Find the <see cref="InstallationClientBo"/> associated to the specified installation
        /// </summary>
        /// <param name="installationId">The installation</param>
        /// <returns>The Installationclient founded</returns>
        public InstallationClientBo FindByInstallationId(Guid installationId)
        {
            InstallationClientBo result = null;
            // Asks for the link records of a single installation; the pair is then rebuilt from
            // the first link.
            IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo> installationContactList = m_InstallationRContactService.FindByInstallationIds(new List<Guid> { installationId });

            // With no links the method returns null rather than a pair with a missing side; with
            // several links only the first one returned is used.
            if (installationContactList.Any())
            {
                result = this.ConvertInstallationRContactBoToInstallationClientBo(installationContactList.FirstOrDefault());
            }

            return result;
        }

        /// <summary>
        /// Convert The <see cref="InstallationRContactBo"/> to <see cref="InstallationClientBo"/>
        /// </summary>
        /// <param name="installationRContactBo">The installation contact</param>
        /// <returns>The <paramref name="installationRContactBo"/> converted to <see cref="InstallationClientBo"/></returns>
        private InstallationClientBo ConvertInstallationRContactBoToInstallationClientBo(Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo installationRContactBo)
        {
            // Logged at Info level on every conversion, so list methods log once per link record.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + "Convert InstallationRContactBo to InstallationClientBo.");
            }

            // Rejects a null link record before its ids are read; the caller receives the
            // ArgumentNullException without wrapping.
            if (installationRContactBo == null)
            {
                string errorMessage = this.GetType().Name + " - Method ConvertInstallationRContactBoToInstallationClientBo - the parameter installationRContactBo is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installationRContactBo", "the parameter 'installationRContactBo' is null");
            }

            Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.ClientBo clientBo = null;

            // FirstOrDefault means an installation id that matches nothing yields a null
            // installation in the pair instead of an error.
            Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationBo installationBo = m_InstallationService.FindByIds(new List<Guid>{installationRContactBo.InstallationId})
                                                                                                                                                        .FirstOrDefault();

            // Same rule for the contact id: a missing client leaves the client side null, so
            // callers must handle pairs with either side missing.
            clientBo = m_ClientService.FindByIds(new List<Guid> { installationRContactBo.ContactId })
                                      .FirstOrDefault();

            return new InstallationClientBo(installationBo, clientBo);
        }


        /// <summary>
        /// Remove the installation from the datasource
        /// </summary>
        /// <param name="installationClient">The installation to remove</param>
        /// <param name="deleteLinkedClients">is True we also delete all linked clients</param>
        public void RemoveInstallation(InstallationClientBo installationClient, bool deleteLinkedClients)
        {
            // The Info log is written before argument validation, so it appears even for calls
            // that then fail.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - RemoveInstallation called.");
            }

            // A null pair is an error, but a pair whose Installation is null is accepted and the
            // method returns without doing anything.
            if (installationClient == null)
            {
                string errorMessage = this.GetType().Name + " - Method RemoveInstallation- The parameter 'installationClient' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installationClient", "The parameter 'installationClient' is null");
            }

            // Only the three service exception types are wrapped; an ArgumentNullException from
            // the services would pass through unchanged.
            try
            {
                // If the installation is not null
                if (installationClient.Installation != null)
                {
                    // Get the installationRContact by the installationId
                    var installationContactList = m_InstallationRContactService.FindByInstallationIds(new List<Guid> { installationClient.Installation.Id });

                    // Contact ids are gathered while the links are being removed, because once the
                    // links are gone they can no longer be looked up.
                    IList<Guid> clientIds = new List<Guid>();

                    foreach (Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo installationContactBo in installationContactList)
                    {
                        // Each link is removed with false passed as the second argument; only the
                        // final installation removal passes true.
                        clientIds.Add(installationContactBo.ContactId);

                        // Remove the link
                        m_InstallationRContactService.Remove(installationContactBo, false);
                    }

                    // If there are some attached client and we need to remove all the client associated
                    if (clientIds.Any() && deleteLinkedClients)
                    {
                        // Runs only when at least one link existed and the caller asked for the
                        // cascade; for example links to C1 and C2 lead to clients C1 and C2 being
                        // fetched and removed.
                        var clientBoList = m_ClientService.FindByIds(clientIds);

                        foreach (Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.ClientBo clientBoToRemove in clientBoList)
                        {
                            // Each linked client is removed by the client service, even if it is
                            // also linked to other installations.
                            m_ClientService.Remove(clientBoToRemove, false);
                        }
                    }

                    // Remove the installation service
                    m_InstallationService.Remove(installationClient.Installation, true);
                }
            }
            catch (InstallationRContactServiceException installationRContactServiceException)
            {
                // Wrapped with the original as inner exception; removals done before the failure
                // are not rolled back by this method.
                string errorMessage = this.GetType().Name + " - Method RemoveInstallation - An installationContact service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, installationRContactServiceException);
            }
            catch (InstallationServiceException installationServiceException)
            {
                // Raised either while removing linked installations (RemoveClient) or, here, by
                // the final installation removal after links and clients were already removed.
                string errorMessage = this.GetType().Name + " - Method RemoveInstallation - An installation service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, installationServiceException);
            }
            catch (ClientServiceException clientServiceException)
            {
                // A client service failure during the cascade stops the method before the
                // installation itself is removed.
                string errorMessage = this.GetType().Name + " - Method RemoveInstallation - A client service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, clientServiceException);
            }
        }

        /// <summary>
        /// Remove the client from the datasource
        /// </summary>
        /// <param name="installationClient">The client to remove</param>
        /// <param name="deleteLinkedInstallations">is True we also delete all linked installations</param>
        public void RemoveClient(InstallationClientBo installationClient, bool deleteLinkedInstallations)
        {
            // Mirror of RemoveInstallation with the roles swapped: links are found by client id
            // and the cascade removes installations.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - RemoveClient called.");
            }

            // As in RemoveInstallation, only a null pair throws; a pair whose Client is null makes
            // the method a no-op.
            if (installationClient == null)
            {
                string errorMessage = this.GetType().Name + " - Method RemoveClient- The parameter 'installationClient' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("installationClient", "The parameter 'installationClient' is null");
            }

            try
            {
                // If the client is not null
                if (installationClient.Client != null)
                {
                    // Get the installationRContact by the clientId
                    var installationRContactList = m_InstallationRContactService.FindByClientIds(new List<Guid> { installationClient.Client.Id });

                    // Installation ids are collected from the links being removed so that the
                    // optional cascade can still find those installations.
                    IList<Guid> installationids = new List<Guid>();

                    // Links are removed one at a time with false as the second argument; the
                    // client itself is removed last with true.
                    foreach (Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationRContactBo installationContactBo in installationRContactList)
                    {
                        installationids.Add(installationContactBo.InstallationId);

                        // Remove the link
                        m_InstallationRContactService.Remove(installationContactBo, false);
                    }

                    // If there are some attached installation and we need to remove all the installations associated
                    if (installationids.Any() && deleteLinkedInstallations)
                    {
                        // Skipped when the client had no links or the caller did not request the
                        // cascade; the client is still removed below in both cases.
                        var installationBoList = m_InstallationService.FindByIds(installationids);

                        foreach (Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.InstallationBo installationBoToRemove in installationBoList)
                        {
                            // Every installation linked to the client is removed, including
                            // installations linked to other clients as well.
                            m_InstallationService.Remove(installationBoToRemove, false);
                        }
                    }

                    // Remove the client
                    m_ClientService.Remove(installationClient.Client, true);
                }
            }
            catch (InstallationRContactServiceException installationRContactServiceException)
            {
                // The log message and wrapping match RemoveInstallation, differing only in the
                // method name so the failing path can be told apart.
                string errorMessage = this.GetType().Name + " - Method RemoveClient - An installationContact service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, installationRContactServiceException);
            }
            catch (InstallationServiceException installationServiceException)
            {
                // Can come from the cascade loop; by then the client's links have already been
                // removed, while the client itself has not.
                string errorMessage = this.GetType().Name + " - Method RemoveClient - An installation service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, installationServiceException);
            }
            catch (ClientServiceException clientServiceException)
            {
                // Raised from the final client removal or from the FindByIds lookup; earlier link
                // and installation removals stay in effect.
                string errorMessage = this.GetType().Name + " - Method RemoveClient - A client service exception occurs.";
                m_Logger.Error(errorMessage);
                throw new InstallationClientServiceException(errorMessage, clientServiceException);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the resources used by this instance
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing)
            // See also : http://msdn.microsoft.com/fr-fr/library/b1yfkh5e%28VS.80%29.aspx
            Dispose(true);
            // Dispose(true) has already released the owned services, so the runtime is told not to
            // run a finalizer for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the owned services only when disposing is true; the public Dispose always
        /// passes true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless: after the first call the services are not
            // disposed again.
            if (!m_Disposed)
            {
                // If disposing is true, dispose all managed resources.
                if (disposing)
                {
                    // Each service is disposed and its field set to null, so a later call to any
                    // method fails on the null field.
                    if (m_InstallationService != null)
                    {
                        m_InstallationService.Dispose();
                        m_InstallationService = null;
                    }

                    if (m_ClientService != null)
                    {
                        m_ClientService.Dispose();
                        m_ClientService = null;
                    }

                    if (m_InstallationRContactService != null)
                    {
                        m_InstallationRContactService.Dispose();
                        m_InstallationRContactService = null;
                    }
                }
            }
            // Set after the guarded block, so the flag is true after the first call whatever the
            // value of disposing.
            m_Disposed = true;
        }

        #endregion
    }
}
