/*
 * Implements ITableDefinitionEvents so an unmanaged source can call it, and forwards each of the
 * five availability queries to its matching delegate field. ITableDefinitionEvents_EventProvider
 * creates one helper per subscribed handler, advises it, stores the cookie in m_dwCookie and sets
 * exactly one delegate. Each helper therefore answers only the query whose delegate is set and
 * ignores the other four.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Elnerex.DalnoRix.Interop
{
    //************************************************************************** 
    //* 
    //*    ITableDefinitionEvents SinkHelper Class 
    //* 
    //*  This object is advised on the unmanaged IConnectionPoint and calls 
    //* the managed event subscribers of ITableDefinitionEvents. 
    //* ********************************************************************** * 
    //* this comimplementation is generated for supporting 
    //* sinking events from unmanaged ActiveX/COM components 
    //***************************************************************************/
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITableDefinitionEvents_SinkHelper : ITableDefinitionEvents 
    {
        public ITableDefinitionEvents_CanEditSpreadsheetEventHandler    m_CanEditSpreadsheetDelegate;
        public ITableDefinitionEvents_CanEditChartEventHandler    m_CanEditChartDelegate;
        public ITableDefinitionEvents_CanHaveChartEventHandler    m_CanHaveChartDelegate;
        public ITableDefinitionEvents_CanEditSpreadsheetPropertiesEventHandler    m_CanEditSpreadsheetPropertiesDelegate;
        public ITableDefinitionEvents_CanEditChartPropertiesEventHandler    m_CanEditChartPropertiesDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise. The provider passes it to Unadvise when the
        /// matching handler is removed.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// isAvailabe goes to the delegate as an out argument, so a handler must assign it and its
        /// value becomes the reply. Without a handler, the caller's value is returned as it came.
        /// The other four queries behave the same way.
        /// </summary>
        public void CanEditSpreadsheet (ref bool isAvailabe)
        {
            if (m_CanEditSpreadsheetDelegate != null)
                m_CanEditSpreadsheetDelegate(out isAvailabe);
        }
        public void CanEditChart (ref bool isAvailabe)
        {
            if (m_CanEditChartDelegate != null)
                m_CanEditChartDelegate(out isAvailabe);
        }
        public void CanHaveChart (ref bool isAvailabe)
        {
            if (m_CanHaveChartDelegate != null)
                m_CanHaveChartDelegate(out isAvailabe);
        }
        public void CanEditSpreadsheetProperties (ref bool isAvailabe)
        {
            if (m_CanEditSpreadsheetPropertiesDelegate != null)
                m_CanEditSpreadsheetPropertiesDelegate(out isAvailabe);
        }
        public void CanEditChartProperties (ref bool isAvailabe)
        {
            if (m_CanEditChartPropertiesDelegate != null)
                m_CanEditChartPropertiesDelegate(out isAvailabe);
        }
    
        /// <summary>
        /// Internal, so only this assembly constructs helpers. All five delegates start null, so a
        /// callback arriving after Advise but before the provider sets a delegate is ignored.
        /// </summary>
        internal ITableDefinitionEvents_SinkHelper ()
        {
            m_dwCookie = 0;
    
            m_CanEditSpreadsheetDelegate = null;
            m_CanEditChartDelegate = null;
            m_CanHaveChartDelegate = null;
            m_CanEditSpreadsheetPropertiesDelegate = null;
            m_CanEditChartPropertiesDelegate = null;
        }
    }
}
