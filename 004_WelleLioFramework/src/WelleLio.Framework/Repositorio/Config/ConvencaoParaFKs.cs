/*
 * NHibernate conventions that give foreign keys predictable names for one-to-many, many-to-one and
 * many-to-many mappings. The session factory setup attaches them to each mapped domain assembly.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;
using FluentNHibernate.Conventions.Inspections;

namespace WelleLio.Framework.Repositorio.Config
{
    public class ConvencaoParaFKs : IHasManyConvention, IReferenceConvention, IHasManyToManyConvention
    {
        public void Apply(IOneToManyCollectionInstance instance)
        {
            // For example, member Itens on entity Pedido gives FK_Itens_Pedido.
            string fkName = string.Format("FK_{0}_{1}", instance.Member.Name, instance.EntityType.Name);
            instance.Key.ForeignKey(fkName);
        }


        public void Apply(IManyToOneInstance instance)
        {
            // For example, entity Pedido with property Cliente of type Cliente gives
            // FK_Pedido_Cliente_Cliente. The property name keeps two references to the same type
            // distinct.
            string fkName = string.Format("FK_{0}_{1}_{2}", instance.EntityType.Name, instance.Property.PropertyType.Name, instance.Property.Name);
            instance.ForeignKey(fkName);
        }

        public void Apply(IManyToManyCollectionInstance instance)
        {
            instance.Key.ForeignKey(instance.EntityType.Name + instance.Name + "To" + instance.ChildType.Name + "FK");

            // OtherSide is null when the relation is mapped from one side only, and then only this
            // side's key is named.
            if (instance.OtherSide != null)
            {
                instance.OtherSide.Key.ForeignKey(instance.ChildType.Name + "From" + instance.EntityType.Name + instance.Name + "FK");
            }
        }
    }
}
