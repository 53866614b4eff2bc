// Part of the device stand-in: hands out the device's UI element mappers (classes of
// Com.HP.HPXML.Mapper, by name) and keeps the reply code of the last device call: null on
// success, "401" while the device's admin password is not given, "904" when not connected.
using System;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.Mapper;

namespace Com.HP.HPXML
{
    public class XmlObjectManager
    {
        public enum SetType { Put, COLLECTIVE, ApplyLocal }

        public XmlObjectManager(ClientDevice device)
        {
            Device = device;
        }

        public ClientDevice Device { get; private set; }

        public bool IsDeviceConnected { get { return Device.IsConnected; } }

        /// <summary>The admin password sent with writes.</summary>
        public string Password { get; set; }

        public string CurrentResponseCode { get; internal set; }

        /// <summary>The mapper filled from the device.</summary>
        public UiElementMapper GetUiElementMapper(string name)
        {
            UiElementMapper mapper = GetNewSettableUiElementMapper(name);
            if (!IsDeviceConnected)
            {
                CurrentResponseCode = "904";
                return mapper;
            }
            mapper.Read();
            CurrentResponseCode = null;
            return mapper;
        }

        /// <summary>An empty mapper, to be filled and written.</summary>
        public UiElementMapper GetNewSettableUiElementMapper(string name)
        {
            Type type = typeof(UiElementMapper).Assembly.GetType(typeof(UiElementMapper).Namespace + "." + name, true);
            var mapper = (UiElementMapper)Activator.CreateInstance(type);
            mapper.Manager = this;
            return mapper;
        }
    }
}

namespace Com.HP.HPXML.Mapper
{
    /// <summary>One device setting group as the pages see it.</summary>
    public abstract class UiElementMapper
    {
        internal XmlObjectManager Manager { get; set; }

        protected ClientDevice Device { get { return Manager.Device; } }

        public bool IsFaxEnabled { get { return Device.IsFaxEnabled; } }

        /// <summary>Fills the mapper from the device's state.</summary>
        protected internal abstract void Read();

        /// <summary>Stores the mapper's values as the device's state.</summary>
        protected abstract void Write();

        public void WriteSettings(XmlObjectManager.SetType type)
        {
            if (!Device.IsConnected)
                Manager.CurrentResponseCode = "904";
            else if (!Device.IsPasswordAccepted(Manager.Password))
                Manager.CurrentResponseCode = "401";
            else
            {
                Write();
                Manager.CurrentResponseCode = null;
            }
        }
    }
}
