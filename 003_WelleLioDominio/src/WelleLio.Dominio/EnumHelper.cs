/*
 * Turns enum types into display data by reflection. For each public static field, which is one per
 * enum member, it reads the numeric value through the enum's underlying type and takes the
 * DescriptionAttribute text, or the member name when there is none. The results come back as a
 * dictionary, a list of ItemEnumerado, a single item or string, or a two-column DataTable. The
 * list and table forms can put sentinel entries with IDs -1 and -2 first. Every numeric conversion
 * ends in Convert.ToInt16, so member values must fit in the short range. No state is kept, and
 * each call reads the metadata again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace WelleLio.Dominio
{
    /// <summary>
    /// Pairs a member's numeric value with its display text. The list helper also uses it for
    /// sentinel entries with negative IDs.
    /// </summary>
    public class ItemEnumerado
    {
        public Int32 ID { get; set; }
        public string Descricao { get; set; }
    }

    public abstract class EnumHelper
    {
        /// <summary>
        /// Maps each member's number to its text. For example, TipoDataNotaEntrada yields {1:
        /// "Cadastro", 2: "Emissão", 3: "Entrada"}. Two names sharing one value make Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public static IDictionary<int, string> RetornaListaDosValoresDoEnumerado(Type enumType)
        {
            IDictionary<int, String> dictLista = new Dictionary<int, String>();
            Type type = Enum.GetUnderlyingType(enumType);
            // Public static fields of an enum type are exactly its members; the instance field
            // that holds the value is not included.
            foreach (FieldInfo fieldInfo in enumType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
            {
                // The boxed member is converted to its underlying type, turned into text and
                // parsed as Int16, so a value above 32767 throws OverflowException.
                int currentVal = Convert.ToInt16(Convert.ChangeType(fieldInfo.GetValue(null), type).ToString());
                DescriptionAttribute description = (DescriptionAttribute)fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault();
                string strDescription = description != null ? description.Description : fieldInfo.Name;

                dictLista.Add(currentVal, strDescription);
            }

            return dictLista;
        }

        public static IList<ItemEnumerado> RetornaListaDeItensDoEnumerado(Type enumType, bool opcaoTodos, bool opcaoSelecione)
        {
            IList<ItemEnumerado> itensEnumerado = new List<ItemEnumerado>();

            if (opcaoTodos)
            {
                itensEnumerado.Add(new ItemEnumerado { ID = -1, Descricao = "(Todos)" });
            }

            if (opcaoSelecione)
            {
                itensEnumerado.Add(new ItemEnumerado { ID = -2, Descricao = "(Selecione)" });
            }

            Type type = Enum.GetUnderlyingType(enumType);
            foreach (FieldInfo fieldInfo in enumType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
            {
                int currentVal = Convert.ToInt16(Convert.ChangeType(fieldInfo.GetValue(null), type).ToString());
                DescriptionAttribute description = (DescriptionAttribute)fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault();
                string strDescription = description != null ? description.Description : fieldInfo.Name;

                itensEnumerado.Add(new ItemEnumerado { ID = currentVal, Descricao = strDescription });
            }

            return itensEnumerado;
        }

        /// <summary>
        /// Matches with the boxed Equals, which needs both the same enum type and the same value. A
        /// value of a different enum type than enumType, or a value with no declared member, ends
        /// in String.Empty.
        /// </summary>
        public static string RetornaDescricaoDoEnumerado(Enum valEnum, Type enumType)
        {
            Type type = Enum.GetUnderlyingType(enumType);
            foreach (FieldInfo fieldInfo in enumType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
            {
                object val = fieldInfo.GetValue(null);
                if (val.Equals(valEnum))
                {
                    int currentVal = Convert.ToInt16(Convert.ChangeType(val, type).ToString());
                    DescriptionAttribute description = (DescriptionAttribute) fieldInfo.GetCustomAttributes(typeof (DescriptionAttribute), true).FirstOrDefault();
                    return description != null ? description.Description : fieldInfo.Name;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// The ID is filled from the value even when no member matches. An undeclared value such as
        /// (UF)99 gives ID 99 with an empty Descricao.
        /// </summary>
        public static ItemEnumerado RetornaItemEnumerado(Enum enumVal, Type enumType)
        {
            ItemEnumerado itemEnumerado = new ItemEnumerado();

            Type type = Enum.GetUnderlyingType(enumType);

            itemEnumerado.ID = Convert.ToInt16(Convert.ChangeType(enumVal, type).ToString());
            itemEnumerado.Descricao = String.Empty;

            FieldInfo fieldInfo = enumType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField).Where(x=>x.GetValue(null).Equals(enumVal)).FirstOrDefault();

            if ( fieldInfo != null )
            {
                DescriptionAttribute description = (DescriptionAttribute)fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault();

                if (description != null)
                    itemEnumerado.Descricao = description.Description;
                else
                    itemEnumerado.Descricao = fieldInfo.Name;
           
            }

            return itemEnumerado;

        }

        /// <summary>
        /// Both columns are added without a type, so they hold strings: a member value 25 is stored
        /// as "25". The sentinel texts here are lowercase, unlike those in
        /// RetornaListaDeItensDoEnumerado.
        /// </summary>
        public static DataTable GerarDataTableEnum(Type enumerador, Boolean incluirOpcaoTodos, Boolean incluirOpcaoSelecionar)
        {
            DataTable dtRetorno = new DataTable(); 

            dtRetorno.Columns.Add("valor");
            dtRetorno.Columns.Add("nome");

            DataRow dtrItem;

            if (incluirOpcaoTodos)
            {
                dtrItem = dtRetorno.NewRow();
                dtrItem["valor"] = "-1";
                dtrItem["nome"] = "(todos)";
                dtRetorno.Rows.Add(dtrItem);
            }

            if (incluirOpcaoSelecionar)
            {
                dtrItem = dtRetorno.NewRow();
                dtrItem["valor"] = "-2";
                dtrItem["nome"] = "(selecione)";
                dtRetorno.Rows.Add(dtrItem);
            }

            // Enum.GetValues returns the members sorted by value, not by declaration.
            Array a = Enum.GetValues(enumerador);

            for (int i = 0; i < a.Length; i++)
            {
                dtrItem = dtRetorno.NewRow();
                dtrItem["valor"] = Convert.ToInt16(a.GetValue(i));
                dtrItem["nome"] = RetornaDescricaoEnum((Enum)a.GetValue(i));
                dtRetorno.Rows.Add(dtrItem);
            }    


            return dtRetorno;

        }

        /// <summary>
        /// Finds the field by the name ToString gives and returns its Description, or that name
        /// when the attribute is absent.
        /// </summary>
        public static string RetornaDescricaoEnum(Enum enumerador)
        {
            DescriptionAttribute atributo = (DescriptionAttribute)Attribute.GetCustomAttribute(enumerador.GetType().GetField(enumerador.ToString()), typeof(DescriptionAttribute));
           
            if (atributo != null)
                return atributo.Description;
            else
                return enumerador.ToString();
        }
    }


}
