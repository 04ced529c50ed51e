using System.Collections.Generic;

namespace Bramelor.Application.Settings
{
    /// <summary>
    /// Представляет узел настроек.
    /// </summary>
    internal sealed class SettingNode : ISettingsEntry, ISettingsEntries
    {
        private object _parent; //SettingsContainer для корневой ноды, иначе SettingNode

        private string _name; //Имя ноды

        private SettingNodeInfo _info; //Информация о типе (если = null, то это неопределенный тип) IsEmpty

        private Dictionary<string, SettingNode> _children; //Дочерние настройки

        //Корневые ноды определены. Извне запрещено создавать ноды

        internal SettingNode(object parent, string name)
        {
            // An empty character array makes TrimStart remove leading whitespace, so " 1a" is
            // rejected too. An empty or whitespace-only name throws IndexOutOfRangeException here.
            if(char.IsDigit(name.TrimStart(new char[0])[0]))
                throw new System.InvalidOperationException("Node name start with digit");
            _parent = parent;
            _name = name;
            // Child names ignore case, so "Font" and "font" resolve to the same child node.
            _children = new Dictionary<string, SettingNode>(System.StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Родительский узел
        /// </summary>
        public SettingNode Parent { get { return (_parent as SettingNode); } }

        /// <summary>
        /// Имя настройки
        /// </summary>
        public string Name { get { return _name; } }

        /// <summary>
        /// Полный путь к настройке
        /// </summary>
        public string FullPath 
        { 
            get 
            { 
                string path = _name;
                SettingNode parent = (_parent as SettingNode);
                while (parent != null)
                {
                    // This walks up to and including the root node. Root "R", child "A" and
                    // grandchild "B" give "R/A/B".
                    path = string.Format("{1}/{0}", path, parent._name);
                    parent = (parent._parent as SettingNode);
                }
                return path;
            } 
        }

        /// <summary>
        /// Путь к настройке
        /// </summary>
        public string Path
        {
            get
            {
                string path = _name;
                SettingNode parent = (_parent as SettingNode);
                // This stops below the root, so the root's name is left out. The same tree gives
                // "A/B", and a root node returns its own name.
                while (parent != null && parent.Parent != null)
                {
                    path = string.Format("{1}/{0}", path, parent._name);
                    parent = (parent._parent as SettingNode);
                }
                return path;
            }
        }

        /// <summary>
        /// Путь к настройке
        /// </summary>
        public string CompatiblePath
        {
            get
            {
                string path = _name;
                SettingNode parent = (_parent as SettingNode);
                while (parent != null && parent.Parent != null)
                {
                    path = string.Format("{1}\\{0}", path, parent._name);
                    parent = (parent._parent as SettingNode);
                }
                // This is the same as Path but with backslashes and a leading one. "A/B" becomes
                // "\A\B".
                return "\\" + path;
            }
        }

        /// <summary>
        /// Находит конейнер к которому принадлежит эта настройка.
        /// </summary>
        private SettingsContainer.NamespaceSettingsContainer Container
        {
            get
            {
                object parent = _parent;
                // The first ancestor that is not a SettingNode ends the walk. If it is not a
                // NamespaceSettingsContainer, the result is null.
                while(parent != null)
                {
                    if(parent is SettingNode == false)
                    {
                        return (parent as SettingsContainer.NamespaceSettingsContainer);
                    }
                    else
                    {
                        parent = (parent as SettingNode)._parent;
                        continue;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Имя пользователя, который владеет настройкой.
        /// </summary>
        public string User { get { return Container.User; } }

        /// <summary>
        /// Имя системы, к которой принадлежит настройка.
        /// </summary>
        public string Namespace { get { return Container.Namespace; } }

        /// <summary>
        /// Является ли узел пустым.
        /// </summary>
        public bool IsEmpty { get { return (_info == null); } }

        /// <summary>
        /// Содержит ли узел подузлы.
        /// </summary>
        public bool HasChildren { get { return (_children.Count > 0); } }

        /// <summary>
        /// Внутренний тип настройки.
        /// </summary>
        internal SettingNodeInfo Info { get { return _info; } }

        /// <summary>
        /// Область действия настройки.
        /// </summary>
        public SettingsScope Scope
        {
            get
            {
                // An undeclared node has no info, so it has no scope to report.
                if(IsEmpty)
                    throw new System.InvalidOperationException("Scope not suitable for empty node");
                return _info.Scope;
            }
        }

        /// <summary>
        /// Назначано ли значение по умолчанию.
        /// </summary>
        public bool IsDefaultValueNotAssigned { get { return ((_info == null) || (_info.DefaultValue is NotAssignedValue)); } }

        /// <summary>
        /// Значение настройки.
        /// </summary>
        public object Value
        {
            set
            {
                // The node stores no value of its own. Reads and writes go through the owning
                // container, keyed by this node.
                Container.Owner.WriteValue(this, value);
            }
            get
            {
                return Container.Owner.ReadValue(this);
            }
        }

        /// <summary>
        /// Значение по умолчанию. Должно быть назначено явно!
        /// </summary>
        public object DefaultValue
        {
            get
            {
                // NotAssignedValue marks a declaration without a default, which is a different
                // case from a default of null.
                if(IsDefaultValueNotAssigned)
                    throw new System.InvalidOperationException("Default value is not assigned.");
                return _info.DefaultValue;
            }
        }

        /// <summary>
        /// Возвращает значение настройки.
        /// </summary>
        /// <typeparam name="T">Тип</typeparam>
        /// <returns>Значение</returns>
        public T GetValue<T>()
        {
            // This is a direct cast, not a conversion. A stored value of another type throws
            // InvalidCastException.
            return (T)this.Value;
        }

        /// <summary>
        /// Возвращает значение по умолчанию.
        /// </summary>
        /// <typeparam name="T">Тип</typeparam>
        /// <returns>Значение</returns>
        public T GetDefaultValue<T>()
        {
            return (T)this.DefaultValue;
        }

        /// <summary>
        /// Получает или создает дочерний узел.
        /// </summary>
        /// <param name="name">Имя</param>
        /// <returns>Узел</returns>
        public ISettingsEntry this[string name]
        {
            get
            {
                // Reading any name creates and keeps the child, so a lookup alone grows the tree
                // and runs the constructor's name check.
                if(_children.ContainsKey(name) == false)
                {
                    _children.Add(name, new SettingNode(this, name));
                }
                return _children[name];
            }
        }

        /// <summary>
        /// Назначает вложенные настройки и их тип (session).
        /// </summary>
        /// <param name="name">Имя подсистемы.</param>
        public void InitSubsettings(string name)
        {
            // Without a default, the DefaultValue getter on the child throws until it is declared
            // with one.
            InitSubsettings(name, new NotAssignedValue());
        }

        /// <summary>
        /// Назначает вложенные настройки и их тип (session).
        /// </summary>
        /// <param name="name">Имя подсистемы.</param>
        /// <param name="defaultValue">Значение по умолчанию.</param>
        public void InitSubsettings(string name, object defaultValue)
        {
            // Session is the scope used when none is given.
            InitSubsettings(name, SettingsScope.Session, defaultValue);
        }

        /// <summary>
        /// Назначает вложенные настройки и их тип.
        /// </summary>
        /// <param name="name">Имя подсистемы.</param>
        /// <param name="scope">Тип настроек (session/global).</param>
        /// <param name="defaultValue">Значение по умолчанию.</param>
        public void InitSubsettings(string name, SettingsScope scope, object defaultValue)
        {
            SettingNode node = this[name] as SettingNode;
            // Redeclaring is allowed only with the same scope and an equal default. A first
            // declaration goes through CompareExchange, so when two callers race, the first info
            // wins and the other is dropped with no conflict check.
            if(node.IsEmpty == false)
            {
                bool hasConflict = false;
                //Проверка на конфликт аргументов если уже объявлено
                if(node.Info.Scope != scope)
                    hasConflict = true;
                else if(node.Info.DefaultValue == null)
                {
                    // A stored null default matches only a null argument.
                    hasConflict = (defaultValue != null);
                }
                else
                    hasConflict = (node.Info.DefaultValue.Equals(defaultValue) == false);
                //Выкидываем исключение
                if(hasConflict)
                    throw new System.InvalidOperationException(string.Format("Subsettings '{0}' already initialized with different arguments.", node.FullPath));
            }
            else
            {
                //Назначаем инфу о типе, если не назначено
                System.Threading.Interlocked.CompareExchange(ref node._info, new SettingNodeInfo()
                    {
                        Scope = scope,
                        DefaultValue = defaultValue
                    }, null);
            }
        }
    }
}
