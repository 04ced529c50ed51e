-- SELNETEC_ADMIN2: the program's users and the roles granted to them (UserManager, RoleManager,
-- the access-control window). A user here is a row - name, password, lock status - not a server
-- login. Names are kept in upper case, as the server keeps unquoted names.
CREATE TABLE IF NOT EXISTS selnetec.selnetec_users (
    username     varchar(30) PRIMARY KEY,
    password     varchar(30),
    lock_status  varchar(1) NOT NULL DEFAULT '0',   -- '1': locked
    have_objects varchar(1) NOT NULL DEFAULT '0'    -- '1': owns the schema's objects, not to be dropped
);

CREATE TABLE IF NOT EXISTS selnetec.selnetec_roles (
    role varchar(30) PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS selnetec.selnetec_user_roles (
    username varchar(30) NOT NULL REFERENCES selnetec.selnetec_users (username) ON DELETE CASCADE,
    role     varchar(30) NOT NULL REFERENCES selnetec.selnetec_roles (role) ON DELETE CASCADE,
    PRIMARY KEY (username, role)
);

-- The owner of the schema, and the roles every server has.
INSERT INTO selnetec.selnetec_users (username, have_objects) VALUES ('SELNETEC', '1') ON CONFLICT DO NOTHING;
INSERT INTO selnetec.selnetec_roles (role) VALUES ('CONNECT'), ('RESOURCE'), ('DBA') ON CONFLICT DO NOTHING;

CREATE SCHEMA IF NOT EXISTS selnetec_admin2;

-- Every user, whatever the flag.
CREATE OR REPLACE FUNCTION selnetec_admin2.get_users_list(flag_in numeric)
RETURNS TABLE (username varchar, have_objects varchar, lock_status varchar)
LANGUAGE sql STABLE AS $$
    SELECT u.username, u.have_objects, u.lock_status FROM selnetec.selnetec_users u ORDER BY u.username
$$;

-- The tablespaces are the server's business; there are none here.
CREATE OR REPLACE FUNCTION selnetec_admin2.create_user(username_in varchar, pwd_in varchar, tbs_d_in varchar, tbs_t_in varchar)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO selnetec.selnetec_users (username, password) VALUES (upper(username_in), pwd_in)
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.alter_user(username_in varchar, pwd_in varchar)
RETURNS void
LANGUAGE sql AS $$
    UPDATE selnetec.selnetec_users u SET password = pwd_in WHERE u.username = upper(username_in)
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.drop_user(username_in varchar)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM selnetec.selnetec_users u WHERE u.username = upper(username_in)
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.lock_user(username_in varchar)
RETURNS void
LANGUAGE sql AS $$
    UPDATE selnetec.selnetec_users u SET lock_status = '1' WHERE u.username = upper(username_in)
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.unlock_user(username_in varchar)
RETURNS void
LANGUAGE sql AS $$
    UPDATE selnetec.selnetec_users u SET lock_status = '0' WHERE u.username = upper(username_in)
$$;

-- 1 when the user exists, else 0.
CREATE OR REPLACE FUNCTION selnetec_admin2.does_user_exist(username_in varchar)
RETURNS integer
LANGUAGE sql STABLE AS $$
    SELECT count(*)::integer FROM selnetec.selnetec_users u WHERE u.username = upper(username_in)
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.get_roles_list()
RETURNS TABLE (role varchar)
LANGUAGE sql STABLE AS $$
    SELECT r.role FROM selnetec.selnetec_roles r ORDER BY r.role
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.get_roles_for_user(username_in varchar)
RETURNS TABLE (role varchar)
LANGUAGE sql STABLE AS $$
    SELECT ur.role FROM selnetec.selnetec_user_roles ur WHERE ur.username = upper(username_in) ORDER BY ur.role
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.get_users_for_role(role_in varchar)
RETURNS TABLE (username varchar, have_objects varchar, lock_status varchar)
LANGUAGE sql STABLE AS $$
    SELECT u.username, u.have_objects, u.lock_status
    FROM selnetec.selnetec_users u JOIN selnetec.selnetec_user_roles ur ON ur.username = u.username
    WHERE ur.role = role_in ORDER BY u.username
$$;

-- Granting a role the user holds already changes nothing.
CREATE OR REPLACE FUNCTION selnetec_admin2.grant_role(username_in varchar, role_in varchar)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO selnetec.selnetec_user_roles (username, role) VALUES (upper(username_in), role_in) ON CONFLICT DO NOTHING
$$;

CREATE OR REPLACE FUNCTION selnetec_admin2.revoke_role(username_in varchar, role_in varchar)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM selnetec.selnetec_user_roles ur WHERE ur.username = upper(username_in) AND ur.role = role_in
$$;
