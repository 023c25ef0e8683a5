/*
 * Fluent NHibernate convention that selects enum-typed properties in Accept and, in Apply, maps
 * each one with its own enum type as the custom type.
 */
using System;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Inspections;
using FluentNHibernate.Conventions.Instances;

namespace WelleLio.Framework.Repositorio.Config
{
    /// <summary>
    /// Converter enum para int no banco
    /// </summary>
    public class EnumConvention : IUserTypeConvention
    {
        public void Accept(FluentNHibernate.Conventions.AcceptanceCriteria.IAcceptanceCriteria<IPropertyInspector> criteria)
        {
            // Nullable enum properties do not match, because IsEnum is false for Nullable<T>.
            criteria.Expect(x => x.Property.PropertyType.IsEnum);
        }

        public void Apply(IPropertyInstance target)
        {
            // The enum type itself is passed, so each enum keeps its own mapping.
            target.CustomType(target.Property.PropertyType);
        }
    }
}
