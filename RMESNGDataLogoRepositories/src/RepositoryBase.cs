/*
 * Holds the LogoContext used by every repository subclass and rejects null at construction, so
 * subclasses can use it without checking.
 */
using System;
using Logo;

namespace R_MES.NG.Data.Logo.Repositories
{
	public class RepositoryBase
	{
		protected readonly LogoContext LogoContext;

		public RepositoryBase(
			LogoContext logoContext)
		{
			if (logoContext is null)
			{
				throw new ArgumentNullException(nameof(logoContext));
			}

			this.LogoContext = logoContext;
		}
	}
}
