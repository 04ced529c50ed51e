-- SELNETEC_ADMIN_F3: the menu commands the access-control window edits (UICommandManager,
-- UICommand), a tree through parent_id ordered by tree_order, and the roles each command is
-- given to (RoleManager).
CREATE TABLE IF NOT EXISTS selnetec.selnetec_app_commands3 (
    id         serial PRIMARY KEY,
    parent_id  integer REFERENCES selnetec.selnetec_app_commands3 (id),
    caption    varchar(100),
    class      varchar(255),
    params     varchar(255),
    tree_order integer NOT NULL DEFAULT 0,
    scope      integer NOT NULL DEFAULT 0,
    type       integer NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS selnetec.selnetec_cmd2roles3 (
    vc2rs_command_id integer NOT NULL REFERENCES selnetec.selnetec_app_commands3 (id) ON DELETE CASCADE,
    vc2rs_role       varchar(30) NOT NULL REFERENCES selnetec.selnetec_roles (role) ON DELETE CASCADE,
    PRIMARY KEY (vc2rs_command_id, vc2rs_role)
);

CREATE SCHEMA IF NOT EXISTS selnetec_admin_f3;

CREATE OR REPLACE FUNCTION selnetec_admin_f3.insert_cmd2role(cmd_id integer, role_id varchar)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO selnetec.selnetec_cmd2roles3 (vc2rs_command_id, vc2rs_role) VALUES (cmd_id, role_id)
$$;

CREATE OR REPLACE FUNCTION selnetec_admin_f3.drop_cmd2role(cmd_id integer, role_id varchar)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM selnetec.selnetec_cmd2roles3 c WHERE c.vc2rs_command_id = cmd_id AND c.vc2rs_role = role_id
$$;

-- The command procedures take the command's fields under their column names.
CREATE OR REPLACE FUNCTION selnetec_admin_f3.insert_cmd(parent_id integer, caption varchar, class varchar,
    params varchar, tree_order integer, scope integer, type integer)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO selnetec.selnetec_app_commands3 (parent_id, caption, class, params, tree_order, scope, type)
    VALUES (parent_id, caption, class, params, tree_order, scope, type)
$$;

CREATE OR REPLACE FUNCTION selnetec_admin_f3.update_cmd(cmd_id integer, parent_id integer, caption varchar,
    class varchar, params varchar, tree_order integer, scope integer, type integer)
RETURNS void
LANGUAGE sql AS $$
    UPDATE selnetec.selnetec_app_commands3 c
    SET parent_id = update_cmd.parent_id, caption = update_cmd.caption, class = update_cmd.class,
        params = update_cmd.params, tree_order = update_cmd.tree_order, scope = update_cmd.scope,
        type = update_cmd.type
    WHERE c.id = cmd_id
$$;

CREATE OR REPLACE FUNCTION selnetec_admin_f3.drop_cmd(cmd_id integer)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM selnetec.selnetec_app_commands3 c WHERE c.id = cmd_id
$$;

CREATE OR REPLACE FUNCTION selnetec_admin_f3.get_cmd(cmd_id integer)
RETURNS SETOF selnetec.selnetec_app_commands3
LANGUAGE sql STABLE AS $$
    SELECT * FROM selnetec.selnetec_app_commands3 c WHERE c.id = cmd_id
$$;

-- The commands under a parent (null: the top ones), in their order.
CREATE OR REPLACE FUNCTION selnetec_admin_f3.get_root_cmds(parent_id integer)
RETURNS SETOF selnetec.selnetec_app_commands3
LANGUAGE sql STABLE AS $$
    SELECT * FROM selnetec.selnetec_app_commands3 c
    WHERE c.parent_id IS NOT DISTINCT FROM get_root_cmds.parent_id
    ORDER BY c.tree_order, c.id
$$;

CREATE OR REPLACE FUNCTION selnetec_admin_f3.get_role_cmds(role_id varchar)
RETURNS SETOF integer
LANGUAGE sql STABLE AS $$
    SELECT c.vc2rs_command_id FROM selnetec.selnetec_cmd2roles3 c WHERE c.vc2rs_role = role_id ORDER BY 1
$$;
