/*
 * Receives the three ICustomPropertiesDefinitionEvents callbacks from an unmanaged source and
 * forwards each one to the delegate in the matching public field. A callback whose field is null
 * is dropped. The ref flag of the two query callbacks is handed to the handler as an out argument.
 * ClassInterfaceType.None keeps COM from seeing a generated class interface, so callers reach the
 * helper only through the event interface it implements.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Elnerex.DalnoRix.Interop
{
    //************************************************************************** 
    //* 
    //*    ICustomPropertiesDefinitionEvents SinkHelper Class 
    //* 
    //*  This object is advised on the unmanaged IConnectionPoint and calls 
    //* the managed event subscribers of ICustomPropertiesDefinitionEvents. 
    //* ********************************************************************** * 
    //* this comimplementation is generated for supporting 
    //* sinking events from unmanaged ActiveX/COM components 
    //***************************************************************************/
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ICustomPropertiesDefinitionEvents_SinkHelper : ICustomPropertiesDefinitionEvents 
    {
        public ICustomPropertiesDefinitionEvents_StartCustomAttributeEditingEventHandler    m_StartCustomAttributeEditingDelegate;
        public ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler    m_CanShowBasicOrAllPropertiesDelegate;
        public ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler    m_CanDefinePropertiesDelegate;
        /// <summary>
        /// Starts at zero in the constructor. It holds the cookie that identifies this sink on a
        /// connection point.
        /// </summary>
        public int m_dwCookie;

        public void StartCustomAttributeEditing (Topic definedOnTopicObject, CustomProperty prop, int bordgerLeftX, int bordgerTopX, int width, int height)
        {
            if (m_StartCustomAttributeEditingDelegate != null)
                m_StartCustomAttributeEditingDelegate(definedOnTopicObject, prop, bordgerLeftX, bordgerTopX, width, height);
        }
        /// <summary>
        /// The caller's value of isAvailabe goes to the delegate as an out argument, so a handler
        /// must assign it and that value goes back to the caller. With no handler, the caller's
        /// value returns unchanged.
        /// </summary>
        public void CanShowBasicOrAllProperties (ref bool isAvailabe)
        {
            if (m_CanShowBasicOrAllPropertiesDelegate != null)
                m_CanShowBasicOrAllPropertiesDelegate(out isAvailabe);
        }
        public void CanDefineProperties (ref bool isAvailabe)
        {
            if (m_CanDefinePropertiesDelegate != null)
                m_CanDefinePropertiesDelegate(out isAvailabe);
        }
    
        /// <summary>
        /// Internal, so only this assembly can create helpers. All three delegates start null, so
        /// every callback is ignored until a field is assigned.
        /// </summary>
        internal ICustomPropertiesDefinitionEvents_SinkHelper ()
        {
            m_dwCookie = 0;
    
            m_StartCustomAttributeEditingDelegate = null;
            m_CanShowBasicOrAllPropertiesDelegate = null;
            m_CanDefinePropertiesDelegate = null;
        }
    }
}
