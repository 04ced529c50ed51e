-- RATES_EXP_UTILS: the export tasks (Export rates, Export summary): a gateway group's rates to
-- export (exp_mode 0 rate change notification, 1 valid on exp_date_from, 2 valid from
-- exp_date_from to exp_date_to; exp_cscd 0 reference, 1 carrier code descriptions) and the mail
-- that carries them, the file exported for the task, and the log of its status changes ('new'
-- when made, 'deleted').
CREATE SEQUENCE IF NOT EXISTS selnetec.rates_exp_tasks_seq;
CREATE TABLE IF NOT EXISTS selnetec.rates_exp_tasks (
    task_id       numeric PRIMARY KEY DEFAULT nextval('selnetec.rates_exp_tasks_seq'),
    gwgr_id       numeric NOT NULL REFERENCES selnetec.gateway_groups (gwgr_id),
    direction     numeric NOT NULL,
    task_status   varchar(16) NOT NULL DEFAULT 'new',
    exp_mode      numeric NOT NULL,
    exp_rcn_mode  numeric,
    exp_date_from timestamp,
    exp_date_to   timestamp,
    exp_cscd      numeric NOT NULL DEFAULT 0,
    mail_from     varchar(256),
    mail_to       varchar(1024),
    mail_cc       varchar(1024),
    mail_bcc      varchar(1024),
    mail_subject  varchar(256),
    mail_body     varchar(4000),
    updated       timestamp NOT NULL DEFAULT localtimestamp
);

CREATE TABLE IF NOT EXISTS selnetec.rates_exp_log (
    task_id     numeric NOT NULL REFERENCES selnetec.rates_exp_tasks (task_id) ON DELETE CASCADE,
    task_status varchar(16) NOT NULL,
    updated     timestamp NOT NULL DEFAULT localtimestamp
);

CREATE TABLE IF NOT EXISTS selnetec.rates_exp_files (
    task_id numeric PRIMARY KEY REFERENCES selnetec.rates_exp_tasks (task_id) ON DELETE CASCADE,
    name    varchar(256) NOT NULL,
    content bytea,
    updated timestamp NOT NULL DEFAULT localtimestamp
);

CREATE SCHEMA IF NOT EXISTS rates_exp_utils;

CREATE OR REPLACE FUNCTION rates_exp_utils.set_exp_task_status(p_task_id integer, p_task_status varchar)
RETURNS void
LANGUAGE sql AS $$
    UPDATE selnetec.rates_exp_tasks t SET task_status = p_task_status, updated = localtimestamp
    WHERE t.task_id = p_task_id;
    INSERT INTO selnetec.rates_exp_log (task_id, task_status) VALUES (p_task_id, p_task_status);
$$;

-- Saves a task: a new one (p_task_id null) gets its id back and status 'new'.
CREATE OR REPLACE FUNCTION rates_exp_utils.update_exp_task(INOUT p_task_id integer, p_gwgr_id integer,
    p_direction integer, p_exp_mode integer, p_exp_rcn_mode integer, p_exp_date_from timestamp,
    p_exp_date_to timestamp, p_exp_cscd integer, p_mail_from varchar, p_mail_to varchar, p_mail_cc varchar,
    p_mail_bcc varchar, p_mail_subject varchar, p_mail_body varchar)
LANGUAGE plpgsql AS $$
BEGIN
    IF p_task_id IS NULL THEN
        INSERT INTO selnetec.rates_exp_tasks (gwgr_id, direction, exp_mode, exp_rcn_mode, exp_date_from,
            exp_date_to, exp_cscd, mail_from, mail_to, mail_cc, mail_bcc, mail_subject, mail_body)
        VALUES (p_gwgr_id, p_direction, p_exp_mode, p_exp_rcn_mode, p_exp_date_from, p_exp_date_to, p_exp_cscd,
            p_mail_from, p_mail_to, p_mail_cc, p_mail_bcc, p_mail_subject, p_mail_body)
        RETURNING task_id INTO p_task_id;
        INSERT INTO selnetec.rates_exp_log (task_id, task_status) VALUES (p_task_id, 'new');
    ELSE
        UPDATE selnetec.rates_exp_tasks t SET gwgr_id = p_gwgr_id, direction = p_direction, exp_mode = p_exp_mode,
            exp_rcn_mode = p_exp_rcn_mode, exp_date_from = p_exp_date_from, exp_date_to = p_exp_date_to,
            exp_cscd = p_exp_cscd, mail_from = p_mail_from, mail_to = p_mail_to, mail_cc = p_mail_cc,
            mail_bcc = p_mail_bcc, mail_subject = p_mail_subject, mail_body = p_mail_body, updated = localtimestamp
        WHERE t.task_id = p_task_id;
    END IF;
END
$$;

-- The task's file; a second upload replaces the first.
CREATE OR REPLACE FUNCTION rates_exp_utils.upload_file(p_task_id integer, p_name varchar, p_content bytea)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO selnetec.rates_exp_files (task_id, name, content) VALUES (p_task_id, p_name, p_content)
    ON CONFLICT (task_id) DO UPDATE SET name = excluded.name, content = excluded.content, updated = localtimestamp
$$;
