/*
 * Holds one set of software parameters: base and catalog version strings plus a login and
 * password. As elsewhere, one constructor takes an Id and the other generates it.
 */
using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
   public class ParameterSoftDO : IDataObject
   {
      /*---------------------------------------------------------------*/
      /*  PROPRIETES PERSISTENTES                                      */
      /*---------------------------------------------------------------*/
      public Guid Id { get; private set; }
      /// <summary>
      /// Both versions are plain strings stored with no parsing, so "1.10" and "1.9" are simply
      /// different texts.
      /// </summary>
      public String BaseVersion { get; set; }
      public String CatalogVersion { get; set; }
      public String Login { get; set; }
      public String Password { get; set; }

      /*---------------------------------------------------------------*/
      /*  CONSTRUCTEURS                                                */
      /*---------------------------------------------------------------*/
      public ParameterSoftDO(Guid id, String baseVersion, String catalogVersion, String login, String password)
      {
         Id = id;
         BaseVersion = baseVersion; 
         CatalogVersion = catalogVersion; 
         Login = login; 
         Password = password;
      }

      /// <summary>
      /// Generates the Id; the four strings keep their order, so swapping login and password still
      /// compiles.
      /// </summary>
      public ParameterSoftDO(String baseVersion, String catalogVersion, String login, String password)
          : this(Guid.NewGuid(), baseVersion, catalogVersion, login, password)
      {
      }
   }
}
