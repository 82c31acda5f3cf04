CREATE TABLE user_login (user_id varchar(50), password varchar(50));
CREATE TABLE card_master (card_id varchar(50), card_type varchar(50), card_sub_type varchar(50), cover varchar(200), inside varchar(200), path varchar(200));
CREATE TABLE popular (card_id varchar(50), card_type varchar(50), card_sub_type varchar(50), cover varchar(200), inside varchar(200), path varchar(200));
INSERT INTO user_login VALUES ('admin', 'admin');
