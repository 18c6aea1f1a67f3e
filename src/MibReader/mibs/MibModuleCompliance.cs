using System;
using System.Collections;

namespace MibReader.mibs
{
    /// <summary>
    /// This class stores details regarding mib compliance 'group', ' MandatoryGroups',
    /// for each module while parsing a mib file
    /// This class is deprecated.
    /// </summary>
    [Obsolete()]
    public class MibModuleCompliance
      {
      ///<summary>
      ///defines the module name
      ///</summary>
      public string module;
      ///<summary>
      ///contains real groups, as comma seprated string
      ///</summary>
      public System.Collections.ArrayList group;
      ///<summary>
      ///contains objects.
      ///</summary>
      public System.Collections.ArrayList @object;
      ///<summary>
      ///contains the list of MandatoryGroups
      ///</summary>
      public string mandatoryGroups;
      ///<summary>
      ///contains the list of description of all groups.
      ///</summary>
      public System.Collections.ArrayList groupDescription;

      ///<summary>
      ///contains the list of description of all objects.
      ///</summary>
      public System.Collections.ArrayList objectDescription;

      ///<summary>
      ///contains the list of Access of all objects.
      ///</summary>
      public System.Collections.ArrayList objectAccess;

      ///<summary>
      ///contains the list of Syntax of all objects.
      ///</summary>
      public System.Collections.ArrayList objectSyntax;

      ///<summary>
      ///contains the list of WriteSyntax of all objects.
      ///</summary>
      public System.Collections.ArrayList objectWriteSyntax;
      }
    }
