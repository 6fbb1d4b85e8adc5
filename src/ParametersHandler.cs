/*
 * Stores lists of flash drives and of exceptions as JSON in per-user registry values and reads
 * them back. Each list is serialized as an array with the data contract JSON serializer and
 * written as a byte array through one of three registry items. On reading, the bytes are decoded
 * as UTF-8, stripped of zero characters and deserialized. A missing value yields an empty list,
 * and admin and user drive lists live in separate values chosen by drive type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace SFAAdmin
{
    class ParametersHandler
    {
        /// <summary>
        /// Serialized record of one drive. Its hardwareID is the value compared against the serials
        /// of connected drives when data is unprotected.
        /// </summary>
        [DataContract]
        public class Dongle
        {
            [DataMember]
            internal string name;
            [DataMember]
            internal string hardwareID;
            [DataMember]
            internal string addingDate;
        }

        /// <summary>
        /// Inside this class the name Exception refers to this nested type rather than
        /// System.Exception, so any catch written here would need the full system name.
        /// </summary>
        [DataContract]
        public class Exception
        {
            [DataMember]
            internal string name;
            [DataMember]
            internal string description;
            [DataMember]
            internal string addingDate;
        }

        public enum DongleType
        {
            User,
            Admin
        }

        /// <summary>
        /// Each item opens or creates the application's registry key when it is constructed, so
        /// every new ParametersHandler touches the registry.
        /// </summary>
        private RegistryParamterItem userDonglesParameters = new RegistryParamterItem("UserDongles");
        private RegistryParamterItem adminDonglesParameters = new RegistryParamterItem("AdminDongles");
        private RegistryParamterItem exceptionsParameters = new RegistryParamterItem("Exceptions");

        public void SetDonglesList(List<Dongle> dongles, DongleType type)
        {
            MemoryStream stream = new MemoryStream();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(dongles.ToArray().GetType());
            ser.WriteObject(stream, dongles.ToArray());
            // GetBuffer returns the stream's whole internal buffer, which can be longer than the
            // written JSON and padded with zero bytes. The readers strip those zeros before
            // parsing.
            stream.Position = 0;

            switch (type)
            {
                case DongleType.User:
                    {
                        userDonglesParameters.SetValue(stream.GetBuffer());
                        break;
                    }
                case DongleType.Admin:
                    {
                        adminDonglesParameters.SetValue(stream.GetBuffer());
                        break;
                    }
            }

        }

        /// <summary>
        /// Returns an empty list when the registry value is absent. A value that is present but is
        /// not valid JSON makes ReadObject throw.
        /// </summary>
        public List<Dongle> GetDonglesList(DongleType type)
        {
            List<Dongle> dongles = new List<Dongle>();
            byte[] donglesInfo = null;

            switch (type)
            {
                case DongleType.User:
                    {
                        donglesInfo = (byte[])userDonglesParameters.GetValue();
                        break;
                    }
                case DongleType.Admin:
                    {
                        donglesInfo = (byte[])adminDonglesParameters.GetValue();
                        break;
                    }
            }

            if (donglesInfo != null)
            {
                // Removes the zero padding left by the setters. For example, the bytes of []
                // followed by zeros decode to [] and give an empty list.
                string str = Encoding.UTF8.GetString(donglesInfo, 0, donglesInfo.Length).Replace("\0", "");
                MemoryStream memorystream = new MemoryStream(Encoding.UTF8.GetBytes(str));
                // The serializer is built for Dongle[] from an empty array, which matches the
                // array type the setter wrote.
                DataContractJsonSerializer ser = new DataContractJsonSerializer(dongles.ToArray().GetType());
                dongles.AddRange((Dongle[])ser.ReadObject(memorystream));
            }

            return dongles;
        }

        /// <summary>
        /// Uses the same JSON array layout as the drive lists, stored in its own value.
        /// </summary>
        public void SetExceptionsList(List<Exception> exceptions)
        {
            MemoryStream stream = new MemoryStream();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(exceptions.ToArray().GetType());
            ser.WriteObject(stream, exceptions.ToArray());
            stream.Position = 0;

            exceptionsParameters.SetValue(stream.GetBuffer());
        }

        public List<Exception> GetExceptionsList()
        {
            List<Exception> exceptions = new List<Exception>();
            byte[] exceptionsInfo = (byte[])exceptionsParameters.GetValue();

            if (exceptionsInfo != null)
            {
                // Strips the same buffer padding before parsing as the drive reader does.
                string str = Encoding.UTF8.GetString(exceptionsInfo, 0, exceptionsInfo.Length).Replace("\0", "");
                MemoryStream memorystream = new MemoryStream(Encoding.UTF8.GetBytes(str));
                DataContractJsonSerializer ser = new DataContractJsonSerializer(exceptions.ToArray().GetType());
                exceptions.AddRange((Exception[])ser.ReadObject(memorystream));
            }

            return exceptions;
        }
    }
}
