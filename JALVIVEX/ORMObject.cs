/*
 * Serializable abstract base for ORM data objects, offering an overridable empty Initialize.
 */
using System;

using MSUtilities;

namespace JALVIVEX
{
    [Serializable()]
    public abstract class ORMObject : MSCommonClasses.MSObject
    {
        public virtual void Initialize()
        {
        }

    }

}
