// Stand-in for BootstrapperApplicationData of WixToolset.BootstrapperApplicationApi: the bundle's manifest (its
// packages), which 041_SetupUI's bootstrapper application looks package names up in and adds related bundles to.
// That package is not served here, and there is no bundle manifest; this one holds the single package of this
// stand-in's engine (see BootstrapperApplication.cs).
using System.Collections.Generic;

namespace WixToolset.BootstrapperApplicationApi
{
    public interface IBootstrapperApplicationData
    {
        BundleInfo Bundle { get; }
    }

    public interface IPackageInfo
    {
        string DisplayName { get; }
    }

    public class BootstrapperApplicationData : IBootstrapperApplicationData
    {
        public BundleInfo Bundle { get; } = new BundleInfo();
    }

    public class BundleInfo
    {
        internal const string PackageId = "Package";

        public IDictionary<string, IPackageInfo> Packages { get; } = new Dictionary<string, IPackageInfo>
        {
            { PackageId, new PackageInfo(PackageId) }
        };

        public void AddRelatedBundleAsPackage(string productCode, RelationType relationType, bool perMachine, string version)
        {
            this.Packages.Add(productCode, new PackageInfo(productCode));
        }
    }

    internal sealed class PackageInfo : IPackageInfo
    {
        internal PackageInfo(string displayName)
        {
            this.DisplayName = displayName;
        }

        public string DisplayName { get; }
    }
}
