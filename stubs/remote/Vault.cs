// Stand-in for the storage library's encrypted vaults (ch.cyberduck.core.vault, .cryptomator): a
// vault names its folder and master key file; its cryptography is not rebuilt. The product core
// creates the folder and key file through the session's Directory and Touch features.
namespace ch.cyberduck.core.vault
{
    /// <summary>
    /// An encrypted vault in a folder, unlocked with a passphrase kept in its master key file.
    /// </summary>
    public interface Vault
    {
        Path getHome();

        /// <summary>
        /// The name of the master key file inside the folder.
        /// </summary>
        string getMasterkey();
    }

    public static class VaultFactory
    {
        /// <summary>
        /// The vault in the folder, of the class the preference "factory.vault.class" names (made
        /// with the folder, key file name and pepper), else a plain vault.
        /// </summary>
        public static Vault get(Path home, string masterkey, byte[] pepper)
        {
            return FactoryClass.create<Vault>("vault", home, masterkey, pepper) ?? new cryptomator.CryptoVault(home, masterkey, pepper);
        }
    }

    public static class DefaultVaultRegistry
    {
        /// <summary>
        /// The pepper mixed into the key derivation of vaults: none by default.
        /// </summary>
        public static readonly byte[] DEFAULT_PEPPER = new byte[0];
    }

    public class VaultCredentials : Credentials
    {
        public VaultCredentials()
        {
        }

        public VaultCredentials(string passphrase) : base(null, passphrase)
        {
        }
    }
}

namespace ch.cyberduck.core.cryptomator
{
    /// <summary>
    /// A vault whose files would be encrypted with keys from its master key file.
    /// </summary>
    public class CryptoVault : vault.Vault
    {
        private readonly Path home;
        private readonly string masterkey;

        public CryptoVault(Path home, string masterkey, byte[] pepper)
        {
            this.home = home;
            this.masterkey = string.IsNullOrEmpty(masterkey) ? "masterkey.cryptomator" : masterkey;
        }

        public Path getHome() => home;

        public string getMasterkey() => masterkey;

        public override string ToString() => $"Vault in {home}";
    }
}

namespace ch.cyberduck.core.cryptomator.random
{
    public class FastSecureRandomProvider
    {
    }
}
