/*
 * Keeps one DataCenter per process, built when DataCenterStaticInstance is first used; every
 * GetInstance caller shares it and its serial port object.
 */
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    public class DataCenter : BaseDataCenter
    {
        private BaseSerialPort m_CommObject = new BaseSerialPort();
        public BaseSerialPort CommObject
        {
            get { return m_CommObject; }
            // Replacing the port here changes it for every holder of the shared instance.
            set { m_CommObject = value; }
        }
    }

    internal sealed class DataCenterStaticInstance
    {
        static readonly DataCenter instanceField = new DataCenter();
        public static DataCenter GetInstance()
        {
            return instanceField;
        }
    }
}
