-- The menu read from the database (MenuBuilder, MenuCommandAccessor): command groups, nested
-- through parent_code ('' at the top), and the commands in them, each an entry point
-- "type, assembly".
CREATE TABLE IF NOT EXISTS selnetec.wnb_command_groups (
    code        varchar PRIMARY KEY,
    name        varchar NOT NULL,
    parent_code varchar
);

CREATE TABLE IF NOT EXISTS selnetec.wnb_menu_commands (
    id          serial PRIMARY KEY,
    entry_point varchar NOT NULL,
    group_code  varchar NOT NULL REFERENCES selnetec.wnb_command_groups (code)
);

CREATE SCHEMA IF NOT EXISTS wnb_commands_read;

CREATE OR REPLACE FUNCTION wnb_commands_read.get_command_groups()
RETURNS TABLE (code varchar, name varchar, parent_code varchar)
LANGUAGE sql STABLE AS $$
    SELECT g.code, g.name, coalesce(g.parent_code, '')
    FROM selnetec.wnb_command_groups g
    ORDER BY g.code
$$;

CREATE OR REPLACE FUNCTION wnb_commands_read.get_menu_commands()
RETURNS TABLE (entry_point varchar, group_code varchar)
LANGUAGE sql STABLE AS $$
    SELECT c.entry_point, c.group_code
    FROM selnetec.wnb_menu_commands c
    ORDER BY c.id
$$;
