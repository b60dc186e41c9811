/*
 * Receives six editor calls from COM and forwards each one to its matching delegate only when that
 * delegate is set. StartEditor and ValidateEditorData get a bool by reference and pass it to the
 * delegate as an out argument. The handler's assignment therefore becomes the value returned to
 * the COM caller. m_dwCookie records the connection this helper was advised on.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IDataContainerDefinitionEvents_SinkHelper : IDataContainerDefinitionEvents
    {
        public IDataContainerDefinitionEvents_StartEditorEventHandler m_StartEditorDelegate;

        public IDataContainerDefinitionEvents_ValidateEditorDataEventHandler m_ValidateEditorDataDelegate;

        public IDataContainerDefinitionEvents_SubmitEditorEventHandler m_SubmitEditorDelegate;

        public IDataContainerDefinitionEvents_CancelEditorEventHandler m_CancelEditorDelegate;

        public IDataContainerDefinitionEvents_CloseEditorEventHandler m_CloseEditorDelegate;

        public IDataContainerDefinitionEvents_AfterSubmitEditorEventHandler m_AfterSubmitEditorDelegate;

        public int m_dwCookie;

        /// <summary>
        /// The handler gets pfMultiLine as out, so it cannot read the caller's value and must
        /// assign one; with no handler the value goes back unchanged.
        /// </summary>
        public void StartEditor(Topic pTopic, ref bool pfMultiLine)
        {
            if (m_StartEditorDelegate != null)
                m_StartEditorDelegate(pTopic, out pfMultiLine);
        }

        /// <summary>
        /// Example: a caller sending true gets back whatever the handler assigns to pfValid, or
        /// true when no handler is set.
        /// </summary>
        public void ValidateEditorData(Topic pTopic, ref bool pfValid)
        {
            if (m_ValidateEditorDataDelegate != null)
                m_ValidateEditorDataDelegate(pTopic, out pfValid);
        }

        /// <summary>
        /// SubmitEditor, CancelEditor, CloseEditor and AfterSubmitEditor pass only the topic and
        /// return nothing to the caller.
        /// </summary>
        public void SubmitEditor(Topic pTopic)
        {
            if (m_SubmitEditorDelegate != null)
                m_SubmitEditorDelegate(pTopic);
        }

        public void CancelEditor(Topic pTopic)
        {
            if (m_CancelEditorDelegate != null)
                m_CancelEditorDelegate(pTopic);
        }

        public void CloseEditor(Topic pTopic)
        {
            if (m_CloseEditorDelegate != null)
                m_CloseEditorDelegate(pTopic);
        }
        
        public void AfterSubmitEditor(Topic pTopic)
        {
            if (m_AfterSubmitEditorDelegate != null)
                m_AfterSubmitEditorDelegate(pTopic);
        }

        /// <summary>
        /// All six delegates start null, so every event without a subscriber is a no-op.
        /// </summary>
        internal IDataContainerDefinitionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_StartEditorDelegate = null;
            m_ValidateEditorDataDelegate = null;
            m_SubmitEditorDelegate = null;
            m_CancelEditorDelegate = null;
            m_CloseEditorDelegate = null;
            m_AfterSubmitEditorDelegate = null;
        }
    }
}
