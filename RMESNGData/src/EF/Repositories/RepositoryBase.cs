/*
 * Supplies the add, update, delete and list operations shared by EF repositories, each working on
 * the DbSet for TModel. Every write method saves immediately and returns the number of rows EF
 * Core reports as affected, so each call is its own SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Microsoft.EntityFrameworkCore;

using R_MES.NG.Core.Repositories;

namespace R_MES.NG.Data.EF.Repositories
{
    public abstract class RepositoryBase<TModel> where TModel : class, new()
    {
        public RepositoryBase(RMESDbContext dbContext)
        {
            if (dbContext == null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            Context = dbContext;
        }

        protected readonly RMESDbContext Context;

        #region IRepositoryBase<TModel> Members

        public virtual int Ekle(TModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // Insert statement
            Context.Set<TModel>().Add(model);
            return Context.SaveChanges();
        }

        public virtual int Guncelle(TModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // update statement
            Context.Set<TModel>().Attach(model);
            // Attaching and then marking the entity Modified flags every property as changed, so
            // the update writes all columns from the passed object, including ones left at default
            // values.
            Context.Entry(model).State = EntityState.Modified;
            return Context.SaveChanges();
        }

        public virtual int Sil(TModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // delete statement
            Context.Set<TModel>().Attach(model);
            // Only the key has to be correct here, since EF Core builds the DELETE from the key of
            // the attached entity.
            Context.Entry(model).State = EntityState.Deleted;
            return Context.SaveChanges();
        }

        public virtual List<TModel> Listele()
        {
            return Context.Set<TModel>().ToList();
        }

        #endregion
    }
}
