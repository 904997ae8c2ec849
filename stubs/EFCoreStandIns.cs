// Stand-in for the EF Core 7 bulk operations (ExecuteDelete, ExecuteUpdate with SetPropertyCalls)
// and the EF Core 5 UseCollation, which EF Core 3.1, the newest that runs on Mono, lacks.
// Compiled into WelriFen.DAL2. EF Core 3.1 gives no way from an IQueryable back to its context,
// so the matching rows are loaded and deleted or updated through a fresh WelriFen2Context; like
// EF Core 7, the change is written at once, apart from the caller's change tracker.
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using WelriFen.DAL2.Models;

namespace Microsoft.EntityFrameworkCore
{
    public static class EFCoreStandInExtensions
    {
        public static int ExecuteDelete<TSource>(this IQueryable<TSource> source) where TSource : class
        {
            var rows = source.AsNoTracking().ToList();
            using var ctx = new WelriFen2Context();
            ctx.Set<TSource>().RemoveRange(rows);
            return ctx.SaveChanges();
        }

        public static int ExecuteUpdate<TSource>(this IQueryable<TSource> source,
            Func<Query.SetPropertyCalls<TSource>, Query.SetPropertyCalls<TSource>> setPropertyCalls) where TSource : class
        {
            var calls = setPropertyCalls(new Query.SetPropertyCalls<TSource>());
            var rows = source.AsNoTracking().ToList();
            using var ctx = new WelriFen2Context();
            ctx.Set<TSource>().AttachRange(rows);
            foreach (var row in rows)
                calls.Apply(row);
            return ctx.SaveChanges();
        }

        // Keeps the collation in the model under EF Core 5's annotation name; EF Core 3.1 writes
        // no COLLATE clause for it when it creates the table.
        public static PropertyBuilder<TProperty> UseCollation<TProperty>(this PropertyBuilder<TProperty> propertyBuilder, string collation)
        {
            propertyBuilder.HasAnnotation("Relational:Collation", collation);
            return propertyBuilder;
        }
    }
}

namespace Microsoft.EntityFrameworkCore.Query
{
    public sealed class SetPropertyCalls<TSource>
    {
        private readonly List<Action<TSource>> setters = [];

        public SetPropertyCalls<TSource> SetProperty<TProperty>(Expression<Func<TSource, TProperty>> propertyExpression, TProperty valueExpression)
        {
            var property = (PropertyInfo)((MemberExpression)propertyExpression.Body).Member;
            setters.Add(row => property.SetValue(row, valueExpression));
            return this;
        }

        internal void Apply(TSource row)
        {
            foreach (var setter in setters)
                setter(row);
        }
    }
}
