/*
 * Collects hardware, operating system, browser and user details once and caches them as strings in
 * static fields for diagnostic output. Every property getter checks loadedInfo and calls LoadInfo.
 * LoadInfo fills the fields from Environment, WMI queries, the registry and the current Windows
 * identity. Each source is read in its own try block, so a failing source leaves only its own
 * fields at "Not available". ToString(CultureInfo) reads the properties, which also triggers the
 * load, and writes the values as tab-separated label and value lines under System, Software and
 * User headings.
 */
using System;
using System.Globalization;
using System.Management;
using System.Text;

using Microsoft.Win32;
using System.Security.Principal;

#pragma warning disable 1591

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    /// Provides access to various system settings.
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// Start value for every string field; ToString also compares the memory text with it to
        /// decide whether to add a unit.
        /// </summary>
        private const string NotAvailable = "Not available";

        private static string processor = NotAvailable;
        private static string numProcessors = NotAvailable;
        private static string totalPhysicalMemory = NotAvailable;
        private static string partitionInfo = NotAvailable;
        private static string operatingSystem = NotAvailable;
        private static string osVersion = NotAvailable;
        private static string ieVersion = NotAvailable;
        private static string servicePack = NotAvailable;
        private static string userName = NotAvailable;
        /// <summary>
        /// Tab, the label left-aligned in a 20-character column, another tab, then the value.
        /// </summary>
        private const string paddingFormat = "\t{0,-20}\t{1}";
        /// <summary>
        /// Set to true at the end of LoadInfo whether or not any source worked, so failed lookups
        /// are not retried on later reads.
        /// </summary>
        private static bool loadedInfo;
        /// <summary>
        /// Stays false unless the identity check at the end of LoadInfo succeeds and reports the
        /// Administrator role.
        /// </summary>
        private static bool hasAdminRights;

        /// <summary>
        /// Gets information about the processor.
        /// </summary>
        public static string Processor
        {
            // The first read of any property loads all values; later reads of every property
            // return the cached fields.
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return processor;
            }
        }

        /// <summary>
        /// Gets the quantity of total physical memory.
        /// </summary>
        public static string TotalPhysicalMemory
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return totalPhysicalMemory;
            }
        }

        /// <summary>
        /// Gets the user name of the currently logged user.
        /// </summary>
        public static string UserName
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return userName;
            }
        }

        /// <summary>
        /// Gets the operating system.
        /// </summary>
        public static string OperatingSystem
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return operatingSystem;
            }
        }

        /// <summary>
        /// Gets the operating system version.
        /// </summary>
        public static string OSVersion
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return osVersion;
            }
        }

        /// <summary>
        /// Gets the service pack version.
        /// </summary>
        public static string ServicePack
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return servicePack;
            }
        }

        /// <summary>
        /// Gets the quantity of processors.
        /// </summary>
        public static string ProcessorCount
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return numProcessors;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current process has administrator rights.
        /// </summary>
        public static bool AdminRights
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return hasAdminRights;
            }
        }

        /// <summary>
        /// Gets information about the partitions.
        /// </summary>
        public static string PartitionInfo
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return partitionInfo;
            }
        }

        /// <summary>
        /// Gets the internet explorer version.
        /// </summary>
        public static string IEVersion
        {
            get
            {
                if (!loadedInfo)
                {
                    LoadInfo();
                }
                return ieVersion;
            }
        }

        /// <summary>
        /// Reads the sources in a fixed order and writes only the fields each one provides, so
        /// values from earlier steps stay when a later step fails. userName is set twice: the
        /// identity name from the last step replaces the Environment name when that step succeeds.
        /// </summary>
        private static void LoadInfo()
        {            
            ManagementObjectSearcher objSearcher = null;
            
            try
            {
                try
                {                    
                    // The local catch keeps a failure here from skipping the WMI steps.
                    numProcessors = Environment.ProcessorCount.ToString();
                    userName = Environment.UserName;
                }
                catch {}
                
                // One searcher serves all WMI queries; each step swaps its Query before calling
                // Get.
                objSearcher = new ManagementObjectSearcher();
                objSearcher.Scope.Path.NamespacePath = "\\root\\cimv2";
                objSearcher.Query = new ObjectQuery("SELECT numberofprocessors, totalphysicalmemory FROM Win32_ComputerSystem");

                try
                {                    
                    foreach (ManagementObject queryObj in objSearcher.Get())
                    {
                        // Kept as the raw byte count text; ToString turns it into megabytes. If
                        // several rows come back, the last one is kept.
                        totalPhysicalMemory = queryObj["totalphysicalmemory"].ToString();
                    }                    
                }
                catch {}

                try
                {
                    objSearcher.Query = new ObjectQuery("SELECT caption, csdversion, version FROM Win32_OperatingSystem");
                    foreach (ManagementObject queryObj in objSearcher.Get())
                    {
                        operatingSystem = queryObj["caption"].ToString();

                        // csdversion may be null, and then servicePack keeps its start value.
                        if (queryObj["csdversion"] != null)
                        {
                            servicePack = queryObj["csdversion"].ToString();
                        }
                        osVersion = queryObj["version"].ToString();
                    }

                }
                catch
                {
                    // If the WMI query fails, values come from Environment.OSVersion instead,
                    // where the operating system field holds the platform enum name, not a
                    // caption.
                    System.OperatingSystem os = Environment.OSVersion;
                    operatingSystem = os.Platform.ToString();
                    osVersion = os.Version.ToString();
                    servicePack = os.ServicePack;
                }
                
                
                try
                {
                    objSearcher.Query = new ObjectQuery("SELECT name FROM Win32_Processor");
                    foreach (ManagementObject queryObj in objSearcher.Get())
                    {
                        // Each processor row overwrites the one before, so when there are several
                        // rows the last name is kept.
                        processor = queryObj["name"].ToString().Trim();
                    }
                }
                catch {}

                try
                {
                    StringBuilder partitionStrings = new StringBuilder();

                    // Lists only logical disks whose drivetype is 3. Each is added as
                    // "Caption(FileSystem) " with a trailing space, e.g. "C:(NTFS) D:(NTFS) ".
                    objSearcher.Query = new ObjectQuery("SELECT driveType, caption, fileSystem FROM Win32_LogicalDisk where drivetype=3");
                    foreach (ManagementObject queryObj in objSearcher.Get())
                    {
                        partitionStrings.AppendFormat("{0}({1}) ", queryObj["Caption"], queryObj["FileSystem"]);
                    }

                    // With no matching disks, partitionInfo keeps "Not available" and does not
                    // become empty.
                    if (partitionStrings.Length > 0)
                    {
                        partitionInfo = partitionStrings.ToString();
                    }
                }
                catch {}

                try
                {
                    // OpenSubKey returns null for a missing key; a missing key or a missing
                    // Version value leaves ieVersion at its start value.
                    using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer"))
                    {
                        if (key != null)
                        {
                            Object value = key.GetValue("Version");
                            if( value != null )
                            {
                                ieVersion = value.ToString();
                            }
                        }
                    }
                }
                catch {}
            }
            catch (Exception)
            {}

            // Runs after the outer try, so the searcher is disposed even when a step threw.
            if (objSearcher != null)
            {
                objSearcher.Dispose();
            }
            
            
            try
            {
                WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                // The Windows account name of the process, usually qualified by domain or machine
                // name; it replaces the Environment user name.
                userName = identity.Name;
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                hasAdminRights = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch {}

            loadedInfo = true;
        }        

        /// <summary>
        /// Returns a human readable string, representing the util information object. Useful when debugging..
        /// </summary>
        public static string ToString(CultureInfo culture)
        {
            StringBuilder buf = new StringBuilder();

            buf.Append("System:");
            buf.AppendLine();

            buf.AppendFormat(paddingFormat, "Processor", Processor);
            buf.AppendLine();

            buf.AppendFormat(paddingFormat, "Processor count", ProcessorCount);
            buf.AppendLine();

            string totalMemoryText = TotalPhysicalMemory;

            long totalMemory;
            // Converts only when the cached text parses as a long byte count; e.g. 8589934592 /
            // 2^20 = 8192, written as "8192.00".
            if(long.TryParse(TotalPhysicalMemory, out totalMemory))
            {
                try
                {
                    double totalMemoryInMegaBytes = totalMemory/ Math.Pow(2,20);
                    totalMemoryText = string.Format(CultureInfo.InvariantCulture, "{0:F2}", totalMemoryInMegaBytes);
                }
                catch {}
            }

            // The unit goes into the format string, not the value, so "Not available" prints
            // without " MB"; any other text gets the unit, converted or not.
            string unit = totalMemoryText != NotAvailable ? " MB" : string.Empty;

            buf.AppendFormat(CultureInfo.InvariantCulture, paddingFormat + unit, "Total RAM", totalMemoryText );
            buf.AppendLine();

            buf.AppendFormat(paddingFormat, "Partitions", PartitionInfo);
            buf.AppendLine();

            buf.AppendFormat("Software:");
            buf.AppendLine();

            // Puts caption and version on one line as "caption (version)" after the padded label.
            buf.AppendFormat("\t{0,-20}\t{1} ({2})", "Operating System", OperatingSystem, OSVersion);
            buf.AppendLine();

            buf.AppendFormat(paddingFormat, "Service Pack", ServicePack);
            buf.AppendLine();

            buf.AppendFormat(paddingFormat, "Internet Explorer", IEVersion);
            buf.AppendLine();

            buf.AppendFormat("User:");
            buf.AppendLine();

            buf.AppendFormat(paddingFormat, "User Name", UserName);
            buf.AppendLine();

            // Only the cached role check decides between the two texts; if the check failed, the
            // line reads "No Administrator".
            buf.AppendFormat(paddingFormat, "User Rights", AdminRights ? "Admininstrator" : "No Administrator");
            buf.AppendLine();

            return buf.ToString();
        }
    }

    #pragma warning restore 1591
}
